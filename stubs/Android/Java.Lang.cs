// Stand-in for Mono.Android's Java.Lang (not served here): the peer base types and the boxed values the
// bindings pass. Plain, no JNI: a peer gets a handle of its own, which maps back to it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register ("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

        public Object () { SetHandle (JniHandles.NewHandle (), JniHandleOwnership.TransferLocalRef); }

        public Object (IntPtr handle, JniHandleOwnership transfer) { SetHandle (handle, transfer); }

        public IntPtr Handle { get; private set; }

        public JniObjectReference PeerReference => new JniObjectReference (Handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (transfer != JniHandleOwnership.DoNotRegister)
                JniHandles.AddPeer (value, this);
        }

        /// <summary>
        /// This stub only finds a peer already mapped to handle, gives null otherwise, and ignores
        /// transfer. Mono.Android creates a new peer for a handle that has none.
        /// </summary>
        public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => JniHandles.Get (handle) as T;

        public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T> (handle, transfer);

        public void Dispose ()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        protected virtual void Dispose (bool disposing)
        {
            JniHandles.RemovePeer (Handle);
            Handle = IntPtr.Zero;
        }
    }

    /// <summary>As in Mono.Android, Java's throwables are .NET exceptions that are also peers.</summary>
    [Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));

        public Throwable () : this ((string) null) { }
        public Throwable (string message) : base (message)
        {
            Handle = JniHandles.NewHandle ();
            JniHandles.AddPeer (Handle, this);
        }
        public Throwable (IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
            JniHandles.AddPeer (handle, this);
        }

        public IntPtr Handle { get; private set; }
        public JniObjectReference PeerReference => new JniObjectReference (Handle);
        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;
        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        public void Dispose ()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        protected virtual void Dispose (bool disposing)
        {
            JniHandles.RemovePeer (Handle);
            Handle = IntPtr.Zero;
        }
    }

    [Register ("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception () { }
        public Exception (string message) : base (message) { }
        public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
    }

    [Register ("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
    public interface IRunnable : IJavaObject
    {
        void Run ();
    }

    [Register ("java/lang/Iterable", "", "Java.Lang.IIterableInvoker")]
    public interface IIterable : IJavaObject { }

    [Register ("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
    public interface ICharSequence : IJavaObject
    {
        char CharAt (int index);
        int Length ();
        string ToString ();
    }

    [Register ("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String (string value) { this.value = value ?? ""; }
        /// <summary>
        /// An index out of range throws .NET's IndexOutOfRangeException here, not Java's
        /// StringIndexOutOfBoundsException.
        /// </summary>
        public char CharAt (int index) => value [index];
        public int Length () => value.Length;
        public override string ToString () => value;
    }

    [Register ("java/lang/StringBuilder", DoNotGenerateAcw = true)]
    public sealed class StringBuilder : Object, ICharSequence
    {
        readonly System.Text.StringBuilder value = new System.Text.StringBuilder ();
        public StringBuilder () { }
        public StringBuilder Append (string str)
        {
            value.Append (str ?? "null");
            return this;
        }
        public char CharAt (int index) => value [index];
        public int Length () => value.Length;
        public override string ToString () => value.ToString ();
    }

    [Register ("java/lang/Thread", DoNotGenerateAcw = true)]
    public class Thread : Object, IRunnable
    {
        public Thread () { }
        protected Thread (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public virtual void Run () { }
    }

    [Register ("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        internal Class (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
    public sealed class Boolean : Object
    {
        readonly bool value;
        public Boolean (bool value) { this.value = value; }
        public bool BooleanValue () => value;
    }

    [Register ("java/lang/Double", DoNotGenerateAcw = true)]
    public sealed class Double : Object
    {
        readonly double value;
        public Double (double value) { this.value = value; }
        public double DoubleValue () => value;
    }

    [Register ("java/lang/Float", DoNotGenerateAcw = true)]
    public sealed class Float : Object
    {
        readonly float value;
        public Float (float value) { this.value = value; }
        public float FloatValue () => value;
    }

    [Register ("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed class Integer : Object
    {
        readonly int value;
        public Integer (int value) { this.value = value; }
        public int IntValue () => value;
    }
}

namespace Java.Lang.Annotation
{
    [Register ("java/lang/annotation/Annotation", "", "Java.Lang.Annotation.IAnnotationInvoker")]
    public interface IAnnotation : IJavaObject { }
}
