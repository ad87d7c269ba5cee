// Stand-in for MvvmCross 5 (not served here): view models, navigation requests, bundles, the application and app start, and view-model loading.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using MvvmCross.Core.Platform;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Core.ViewModels
{
    // Events go through the registered main-thread dispatcher, or are raised directly if there is none.
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            if (!(body is MemberExpression member))
                throw new ArgumentException("Expected a property expression such as () => Name", nameof(property));
            RaisePropertyChanged(member.Member.Name);
        }

        // All properties.
        public void RaisePropertyChanged()
        {
            RaisePropertyChanged(string.Empty);
        }

        public void RaisePropertyChanged(string whichProperty)
        {
            if (PropertyChanged == null)
                return;
            var args = new PropertyChangedEventArgs(whichProperty);
            MvxMainThreadDispatcher.Run(() => PropertyChanged?.Invoke(this, args));
        }

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    // Navigation goes to the registered IMvxViewDispatcher; without one nothing is shown and the
    // calls return false.
    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        // The object's readable simple properties become the parameters (see ToSimplePropertyDictionary).
        protected bool ShowViewModel<TViewModel>(object parameterValuesObject, IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
        {
            return ShowViewModel<TViewModel>(new MvxBundle(parameterValuesObject.ToSimplePropertyDictionary()), presentationBundle, requestedBy);
        }

        protected bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
        {
            var request = new MvxViewModelRequest(typeof(TViewModel), parameterBundle, presentationBundle, requestedBy ?? MvxRequestedBy.Unknown);
            return Dispatcher("show " + typeof(TViewModel).Name)?.ShowViewModel(request) ?? false;
        }

        protected bool ChangePresentation(MvxPresentationHint hint)
        {
            return Dispatcher("change presentation with " + hint.GetType().Name)?.ChangePresentation(hint) ?? false;
        }

        private static IMvxViewDispatcher Dispatcher(string what)
        {
            if (Mvx.TryResolve(out IMvxViewDispatcher dispatcher))
                return dispatcher;
            Mvx.TaggedWarning("MvxNavigatingObject", "No IMvxViewDispatcher is registered, cannot " + what);
            return null;
        }
    }

    public interface IMvxViewModel
    {
        MvxRequestedBy RequestedBy { get; set; }
        void Start();
        void ReloadState(IMvxBundle state);
        void SaveState(IMvxBundle state);
    }

    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public MvxRequestedBy RequestedBy { get; set; }

        public virtual void Start()
        {
        }

        public void ReloadState(IMvxBundle state)
        {
            ReloadFromBundle(state);
        }

        public void SaveState(IMvxBundle state)
        {
            SaveStateToBundle(state);
        }

        protected virtual void ReloadFromBundle(IMvxBundle state)
        {
        }

        protected virtual void SaveStateToBundle(IMvxBundle bundle)
        {
        }

        protected bool Close(IMvxViewModel viewModel)
        {
            return ChangePresentation(new MvxClosePresentationHint(viewModel));
        }
    }

    public interface IMvxApplication
    {
        void Initialize();
    }

    public class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            RegisterAppStart(new MvxAppStart<TViewModel>());
        }

        protected void RegisterAppStart(IMvxAppStart appStart)
        {
            Mvx.RegisterSingleton(appStart);
        }
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public class MvxAppStart<TViewModel> : MvxNavigatingObject, IMvxAppStart where TViewModel : IMvxViewModel
    {
        public virtual void Start(object hint = null)
        {
            ShowViewModel<TViewModel>();
        }
    }

    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle() : this(null)
        {
        }

        public MvxBundle(IDictionary<string, string> data)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }
    }

    public class MvxRequestedBy
    {
        public static readonly MvxRequestedBy Unknown = new MvxRequestedBy();
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest()
        {
        }

        public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterBundle?.Data;
            PresentationValues = presentationBundle?.Data;
            RequestedBy = requestedBy;
        }

        public Type ViewModelType { get; set; }
        public IDictionary<string, string> ParameterValues { get; set; }
        public IDictionary<string, string> PresentationValues { get; set; }
        public MvxRequestedBy RequestedBy { get; set; }
    }

    public abstract class MvxPresentationHint
    {
    }

    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        public IMvxViewModel ViewModelToClose { get; }
    }

    public interface IMvxInteraction
    {
        event EventHandler Requested;
    }

    public class MvxInteraction : IMvxInteraction
    {
        public event EventHandler Requested;

        public void Raise()
        {
            Requested?.Invoke(this, EventArgs.Empty);
        }
    }

    public class MvxObservableCollection<T> : ObservableCollection<T>
    {
        public MvxObservableCollection()
        {
        }

        public MvxObservableCollection(IEnumerable<T> items) : base(items)
        {
        }

        // While true, no CollectionChanged is raised.
        protected bool SuppressEvents { get; set; }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!SuppressEvents)
                base.OnCollectionChanged(e);
        }

        // One Reset event for the whole replacement.
        public void ReplaceWith(IEnumerable<T> items)
        {
            var newItems = items.ToList();
            try
            {
                SuppressEvents = true;
                Clear();
                foreach (var item in newItems)
                    Add(item);
            }
            finally
            {
                SuppressEvents = false;
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
    }

    // Constructs the view model with constructor injection, then calls each public Init method:
    // an Init that takes one object of a class that is not a simple type gets a new instance of
    // that class (parameterless constructor, public or not) whose writable properties, private
    // setters included, are filled by name from the request's parameters; any other Init gets its
    // parameters by name (missing ones get their default). Strings are converted to the target
    // type (int, bool, enums, ...). Then the saved state, if any, is reloaded, and Start() runs.
    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
        {
            // The view model is built here directly through Mvx.IocConstruct, whereas the
            // MvvmCross loader asks a view-model locator, taken from its registered
            // IMvxViewModelLocatorCollection, to construct and set up the view model.
            var viewModel = (IMvxViewModel)Mvx.IocConstruct(request.ViewModelType);
            viewModel.RequestedBy = request.RequestedBy;
            CallInit(viewModel, request.ParameterValues ?? new Dictionary<string, string>());
            if (savedState != null)
                viewModel.ReloadState(savedState);
            viewModel.Start();
            return viewModel;
        }

        private static void CallInit(object viewModel, IDictionary<string, string> values)
        {
            foreach (var method in viewModel.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == "Init"))
            {
                var parameters = method.GetParameters();
                var arguments = parameters.Length == 1 && !MvxSimpleTypes.IsSimple(parameters[0].ParameterType)
                    ? new[] { CreateFilled(parameters[0].ParameterType, values) }
                    : parameters.Select(p => values.TryGetValue(p.Name, out var text) ? MvxSimpleTypes.Parse(text, p.ParameterType)
                        : p.HasDefaultValue ? p.DefaultValue : MvxSimpleTypes.DefaultOf(p.ParameterType)).ToArray();
                method.Invoke(viewModel, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }

        private static object CreateFilled(Type type, IDictionary<string, string> values)
        {
            var result = Activator.CreateInstance(type, true);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var setter = property.DeclaringType.GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.GetSetMethod(true);
                if (setter != null && values.TryGetValue(property.Name, out var text))
                    setter.Invoke(result, new[] { MvxSimpleTypes.Parse(text, property.PropertyType) });
            }
            return result;
        }
    }

    public interface IMvxViewModelTypeFinder
    {
        Type FindTypeOrNull(Type candidateType);
    }

    // A view's view model type is the type of its ViewModel property, or a type argument of a
    // generic base class, whichever names a concrete view model first, walking up from the view type.
    public class MvxViewModelViewTypeFinder : IMvxViewModelTypeFinder
    {
        public Type FindTypeOrNull(Type candidateType)
        {
            for (var type = candidateType; type != null; type = type.BaseType)
            {
                var property = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(p => p.Name == "ViewModel");
                if (property != null && IsConcreteViewModel(property.PropertyType))
                    return property.PropertyType;
                var argument = type.IsGenericType ? type.GetGenericArguments().FirstOrDefault(IsConcreteViewModel) : null;
                if (argument != null)
                    return argument;
            }
            return null;
        }

        private static bool IsConcreteViewModel(Type type)
        {
            return typeof(IMvxViewModel).IsAssignableFrom(type) && !type.IsInterface && !type.IsAbstract && !type.IsGenericParameter;
        }
    }

    public interface IMvxNavigationSerializer
    {
        IMvxTextSerializer Serializer { get; }
    }

    public class MvxNavigationSerializer : IMvxNavigationSerializer
    {
        public MvxNavigationSerializer(IMvxTextSerializer serializer)
        {
            Serializer = serializer;
        }

        public IMvxTextSerializer Serializer { get; }
    }
}

namespace MvvmCross.Core.Platform
{
    public static class MvxSimplePropertyDictionaryExtensionMethods
    {
        // Null gives an empty dictionary, a string dictionary is returned as it is, a bundle gives
        // its Data; else each readable public property of a simple type (string, number, bool,
        // enum, ...) with a non-null value, as invariant text. Other properties are left out.
        public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
        {
            if (input == null)
                return new Dictionary<string, string>();
            if (input is IDictionary<string, string> dictionary)
                return dictionary;
            if (input is MvvmCross.Core.ViewModels.IMvxBundle bundle)
                return bundle.Data;
            var result = new Dictionary<string, string>();
            foreach (var property in input.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0 || !MvxSimpleTypes.IsSimple(property.PropertyType))
                    continue;
                var value = property.GetValue(input);
                if (value != null)
                    result[property.Name] = MvxSimpleTypes.ToText(value);
            }
            return result;
        }
    }

    // Text forms of simple values, for navigation parameters and command parameters.
    internal static class MvxSimpleTypes
    {
        public static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                   || type == typeof(DateTime) || type == typeof(Guid);
        }

        public static string ToText(object value)
        {
            return value is DateTime dateTime
                ? dateTime.ToString("o", System.Globalization.CultureInfo.InvariantCulture)
                : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static object Parse(string text, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
                return string.IsNullOrEmpty(text) ? null : Parse(text, underlying);
            if (type == typeof(string) || type == typeof(object))
                return text;
            if (text == null)
                return DefaultOf(type);
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(Guid))
                return Guid.Parse(text);
            if (type == typeof(DateTime))
                return DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
            return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static object DefaultOf(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
