// Stand-in for the AndroidX Lifecycle binding (not served here): the types the bindings name. Plain:
// a lifecycle keeps its observers; no lifecycle events are sent.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace AndroidX.Lifecycle
{
    [Register ("androidx/lifecycle/Lifecycle", DoNotGenerateAcw = true)]
    public abstract class Lifecycle : Java.Lang.Object
    {
        protected Lifecycle () { }
        protected Lifecycle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public abstract void AddObserver (ILifecycleObserver observer);
        public abstract void RemoveObserver (ILifecycleObserver observer);

        /// <summary>A Java enum, bound as a class with one instance per constant.</summary>
        [Register ("androidx/lifecycle/Lifecycle$Event", DoNotGenerateAcw = true)]
        public sealed class Event : Java.Lang.Object
        {
            /// <summary>
            /// No constants are defined and the constructor is private, so no Event value exists
            /// here.
            /// </summary>
            Event () { }
        }
    }

    [Register ("androidx/lifecycle/LifecycleRegistry", DoNotGenerateAcw = true)]
    public class LifecycleRegistry : Lifecycle
    {
        readonly List<ILifecycleObserver> observers = new List<ILifecycleObserver> ();

        /// <summary>
        /// Takes no owner and keeps no state, unlike AndroidX's registry, which also brings each
        /// added observer up to its current state.
        /// </summary>
        public LifecycleRegistry () { }

        public override void AddObserver (ILifecycleObserver observer) => observers.Add (observer);
        public override void RemoveObserver (ILifecycleObserver observer) => observers.Remove (observer);
    }

    [Register ("androidx/lifecycle/LifecycleObserver", "", "AndroidX.Lifecycle.ILifecycleObserverInvoker")]
    public interface ILifecycleObserver : IJavaObject { }

    [Register ("androidx/lifecycle/LifecycleOwner", "", "AndroidX.Lifecycle.ILifecycleOwnerInvoker")]
    public interface ILifecycleOwner : IJavaObject
    {
        Lifecycle Lifecycle { get; }
    }

    [Register ("androidx/lifecycle/GeneratedAdapter", "", "AndroidX.Lifecycle.IGeneratedAdapterInvoker")]
    public interface IGeneratedAdapter : IJavaObject
    {
        void CallMethods (ILifecycleOwner owner, Lifecycle.Event e, bool onAny, MethodCallsLogger logger);
    }

    [Register ("androidx/lifecycle/MethodCallsLogger", DoNotGenerateAcw = true)]
    public class MethodCallsLogger : Java.Lang.Object
    {
        public MethodCallsLogger () { }
        protected MethodCallsLogger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
