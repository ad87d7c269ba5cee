// Stand-in for MvvmCross 5 (not served here): the platform-independent binding parts that the Android side uses.
// No view renders here, so nothing is bound: a binding set records nothing, and the target-binding
// registry only keeps the factories it is given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Binding.Bindings
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Binding.Bindings.SourceSteps
{
    internal static class NamespaceAnchor
    {
    }
}

namespace MvvmCross.Binding.ExtensionMethods
{
    // Counting and indexing for the untyped item sources of adapters.
    public static class MvxEnumerableExtensions
    {
        public static int Count(this IEnumerable enumerable)
        {
            if (enumerable == null)
                return 0;
            if (enumerable is ICollection collection)
                return collection.Count;
            var count = 0;
            foreach (var unused in enumerable)
                count++;
            return count;
        }

        public static object ElementAt(this IEnumerable enumerable, int position)
        {
            if (enumerable is IList list)
                return list[position];
            var index = 0;
            foreach (var item in enumerable)
            {
                if (index++ == position)
                    return item;
            }
            throw new ArgumentOutOfRangeException(nameof(position));
        }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                OnDataContextChange();
            }
        }

        protected virtual void OnDataContextChange()
        {
            DataContextChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    // The binding contexts that are current on this thread, innermost last.
    public static class MvxBindingContextStack<TContext>
    {
        [ThreadStatic]
        private static Stack<TContext> _stack;

        internal static Stack<TContext> Stack => _stack ?? (_stack = new Stack<TContext>());

        public static TContext Current => Stack.Count > 0 ? Stack.Peek() : default(TContext);
    }

    // Makes the context current until disposed.
    public sealed class MvxBindingContextStackRegistration<TContext> : IDisposable
    {
        public MvxBindingContextStackRegistration(TContext toRegister)
        {
            MvxBindingContextStack<TContext>.Stack.Push(toRegister);
        }

        public void Dispose()
        {
            MvxBindingContextStack<TContext>.Stack.Pop();
        }
    }

    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        public MvxFluentBindingDescriptionSet(TOwningTarget bindingContextOwner)
        {
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget) where TChildTarget : class
        {
            return new MvxFluentBindingDescription<TChildTarget, TSource>();
        }

        /// <summary>
        /// Applying the set creates no bindings in this stub; in MvvmCross, Apply builds each
        /// described binding on the owner's binding context.
        /// </summary>
        public void Apply()
        {
        }
    }

    public class MvxFluentBindingDescription<TTarget, TSource> where TTarget : class
    {
        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName) => this;

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty) => this;

        public MvxFluentBindingDescription<TTarget, TSource> OneWay() => this;
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TTarget, TSource> CreateBindingSet<TTarget, TSource>(this TTarget target)
            where TTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TTarget, TSource>(target);
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        void SetValue(object value);
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        protected object Target { get; }

        public abstract Type TargetType { get; }

        public abstract void SetValue(object value);

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    // Hands the value to SetValueImpl together with the target.
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target)
        {
        }

        public override void SetValue(object value)
        {
            // The value reaches SetValueImpl unchanged in this stub; MvvmCross first converts it
            // toward TargetType before the call.
            if (Target != null)
                SetValueImpl(Target, value);
        }

        protected abstract void SetValueImpl(object target, object value);
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactory
    {
        // Null when the factory does not bind that target and property.
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterFactory(IMvxTargetBindingFactory factory);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<IMvxTargetBindingFactory> _factories = new List<IMvxTargetBindingFactory>();

        public IReadOnlyList<IMvxTargetBindingFactory> Factories => _factories;

        public void RegisterFactory(IMvxTargetBindingFactory factory)
        {
            _factories.Add(factory);
        }
    }

    // Binds the fake property targetFakePropertyName of targets of type TTarget.
    public class MvxCustomBindingFactory<TTarget> : IMvxTargetBindingFactory where TTarget : class
    {
        private readonly string _targetFakePropertyName;
        private readonly Func<TTarget, IMvxTargetBinding> _targetBindingCreator;

        public MvxCustomBindingFactory(string targetFakePropertyName, Func<TTarget, IMvxTargetBinding> targetBindingCreator)
        {
            _targetFakePropertyName = targetFakePropertyName;
            _targetBindingCreator = targetBindingCreator;
        }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            return target is TTarget typed && targetName == _targetFakePropertyName ? _targetBindingCreator(typed) : null;
        }
    }
}
