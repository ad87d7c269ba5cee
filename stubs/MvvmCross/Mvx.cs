// Stand-in for MvvmCross 5 (not served here): the Mvx facade, tracing, exceptions, the main-thread dispatcher, MvxColor and value converters.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        private static MvxSimpleIoCContainer Ioc => MvxSimpleIoCContainer.Instance;

        public static void RegisterType<TInterface, TType>() where TType : class, TInterface
        {
            Ioc.RegisterType(typeof(TInterface), typeof(TType));
        }

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            Ioc.RegisterSingleton(typeof(TInterface), instance);
        }

        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Ioc.RegisterLazySingleton(typeof(TInterface), constructor);
        }

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TType : class, TInterface
        {
            Ioc.RegisterLazySingleton(typeof(TInterface), () => Ioc.IocConstruct(typeof(TType)));
        }

        public static void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Ioc.RegisterLazySingleton(typeof(TInterface), constructor);
        }

        public static void ConstructAndRegisterSingleton<TInterface, TType>() where TType : class, TInterface
        {
            Ioc.RegisterSingleton(typeof(TInterface), Ioc.IocConstruct(typeof(TType)));
        }

        public static T Resolve<T>() where T : class => (T)Ioc.Resolve(typeof(T));

        public static object Resolve(Type type) => Ioc.Resolve(type);

        public static bool TryResolve<T>(out T resolved) where T : class
        {
            var found = Ioc.TryResolve(typeof(T), out var instance);
            resolved = instance as T;
            return found;
        }

        public static bool CanResolve<T>() where T : class => Ioc.CanResolve(typeof(T));

        public static T IocConstruct<T>() where T : class => (T)Ioc.IocConstruct(typeof(T));

        public static object IocConstruct(Type type) => Ioc.IocConstruct(type);

        public static void CallbackWhenRegistered<T>(Action<T> action) where T : class
        {
            Ioc.CallbackWhenRegistered(typeof(T), () => action(Resolve<T>()));
        }

        public static void Trace(string format, params object[] args) => Write(MvxTraceLevel.Diagnostic, DefaultTag, format, args);
        public static void Warning(string format, params object[] args) => Write(MvxTraceLevel.Warning, DefaultTag, format, args);
        public static void Error(string format, params object[] args) => Write(MvxTraceLevel.Error, DefaultTag, format, args);
        public static void TaggedTrace(string tag, string format, params object[] args) => Write(MvxTraceLevel.Diagnostic, tag, format, args);
        public static void TaggedWarning(string tag, string format, params object[] args) => Write(MvxTraceLevel.Warning, tag, format, args);
        public static void TaggedError(string tag, string format, params object[] args) => Write(MvxTraceLevel.Error, tag, format, args);

        private const string DefaultTag = "mvx";

        // Goes to the registered IMvxTrace, else to Debug. Without arguments the text is not
        // formatted, so messages that contain braces pass unchanged.
        private static void Write(MvxTraceLevel level, string tag, string format, object[] args)
        {
            if (!TryResolve(out IMvxTrace trace))
                trace = MvxDebugTrace.Instance;
            if (args == null || args.Length == 0)
                trace.Trace(level, tag, format);
            else
                trace.Trace(level, tag, format, args);
        }
    }
}

namespace MvvmCross.Platform.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, Func<string> message);
        void Trace(MvxTraceLevel level, string tag, string message);
        void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
    }

    public class MvxDebugTrace : IMvxTrace
    {
        internal static readonly MvxDebugTrace Instance = new MvxDebugTrace();

        public void Trace(MvxTraceLevel level, string tag, Func<string> message) => Trace(level, tag, message());

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
            Debug.WriteLine(tag + ":" + level + ": " + message);
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            Trace(level, tag, string.Format(CultureInfo.InvariantCulture, message, args));
        }
    }

    public interface IMvxTextSerializer
    {
        T DeserializeObject<T>(string inputText);
        string SerializeObject(object toSerialise);
    }
}

namespace MvvmCross.Platform.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message)
        {
        }
    }
}

namespace MvvmCross.Platform.Core
{
    // The process-wide singletons register here how to forget themselves; ClearAllSingletons makes
    // the next app start begin afresh, as a new process would.
    public abstract class MvxSingleton
    {
        private static readonly List<Action> Clearers = new List<Action>();

        protected static void RegisterClearer(Action clear)
        {
            lock (Clearers)
                Clearers.Add(clear);
        }

        public static void ClearAllSingletons()
        {
            lock (Clearers)
                Clearers.ForEach(clear => clear());
        }
    }

    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);
    }

    // There is one thread here that stands for the UI thread: the caller's. Actions run inline;
    // masked exceptions are traced, not thrown.
    public class MvxMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        /// <summary>
        /// MvvmCross declares this class abstract and leaves each platform to post the action to
        /// its UI thread, whereas this stub gives a concrete body that calls the action directly.
        /// </summary>
        public virtual bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (!maskExceptions)
            {
                action();
                return true;
            }
            try
            {
                action();
            }
            catch (Exception e)
            {
                Mvx.TaggedError("MvxMainThreadDispatcher", "Exception masked: " + e);
            }
            return true;
        }

        // Through the registered dispatcher if there is one, else directly.
        internal static void Run(Action action)
        {
            if (Mvx.TryResolve(out IMvxMainThreadDispatcher dispatcher))
                dispatcher.RequestMainThreadAction(action);
            else
                action();
        }
    }
}

namespace MvvmCross.Platform.UI
{
    public class MvxColor
    {
        public MvxColor(int argb)
        {
            ARGB = argb;
        }

        public MvxColor(int red, int green, int blue, int alpha = 255)
            : this(((alpha & 0xFF) << 24) | ((red & 0xFF) << 16) | ((green & 0xFF) << 8) | (blue & 0xFF))
        {
        }

        /// <summary>
        /// Only the packed value is kept here, while MvvmCross's MvxColor also exposes each channel
        /// as its own property.
        /// </summary>
        public int ARGB { get; }
    }
}

namespace MvvmCross.Platform.Converters
{
    /// <summary>
    /// This interface has no ConvertBack, unlike MvvmCross, whose value converters also declare a
    /// ConvertBack.
    /// </summary>
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
    }

    // A value of another type (null included) is converted as default(TFrom).
    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value is TFrom from ? from : default(TFrom), targetType, parameter, culture);
        }

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException(GetType().Name + " does not convert " + typeof(TFrom).Name);
        }
    }
}
