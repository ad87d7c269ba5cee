// Stand-in for Mono.Android's Android.Runtime (not served here): JNIEnv, JValue, handle ownership, the
// Register attributes and the Java collection wrappers. Plain, no JNI: a handle is a number handed out
// here; it maps back to the peer or value it was made for, so what is passed in comes back out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
        DoNotRegister = 0x10,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor
            | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute (string name) { Name = name; }
        public RegisterAttribute (string name, string signature, string connector) : this (name)
        {
            Signature = signature;
            Connector = connector;
        }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>The handle table behind the plain JNI: peers are held weakly under their handle (they
    /// unregister on Dispose); strings and arrays passed as handles are held until their local ref is
    /// deleted or read with TransferLocalRef.</summary>
    static class JniHandles
    {
        static long last;
        static readonly Dictionary<IntPtr, WeakReference> peers = new Dictionary<IntPtr, WeakReference> ();
        static readonly Dictionary<IntPtr, object> locals = new Dictionary<IntPtr, object> ();

        public static IntPtr NewHandle () => new IntPtr (Interlocked.Increment (ref last));

        public static void AddPeer (IntPtr handle, IJavaObject peer)
        {
            if (handle == IntPtr.Zero)
                return;
            lock (peers)
                peers [handle] = new WeakReference (peer);
        }

        public static void RemovePeer (IntPtr handle)
        {
            lock (peers)
                peers.Remove (handle);
        }

        public static IntPtr NewLocal (object value)
        {
            if (value == null)
                return IntPtr.Zero;
            var handle = NewHandle ();
            lock (locals)
                locals [handle] = value;
            return handle;
        }

        /// <summary>A handle for any value: a peer's own handle, else a new local one.</summary>
        public static IntPtr ToLocal (object value) => value is IJavaObject peer ? peer.Handle : NewLocal (value);

        public static object Get (IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (peers)
                if (peers.TryGetValue (handle, out var peer))
                    return peer.Target;
            lock (locals)
                return locals.TryGetValue (handle, out var value) ? value : null;
        }

        public static object Get (IntPtr handle, JniHandleOwnership transfer)
        {
            var value = Get (handle);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocal (handle);
            return value;
        }

        public static void DeleteLocal (IntPtr handle)
        {
            lock (locals)
                locals.Remove (handle);
        }
    }

    public unsafe static class JNIEnv
    {
        /// <summary>
        /// No Java object is made: the result is only a fresh number from the handle table, and
        /// FinishCreateInstance runs no constructor, unlike JNI, which allocates and constructs the
        /// instance.
        /// </summary>
        public static IntPtr StartCreateInstance (string jniClassName, string constructorSignature, params JValue [] constructorParameters)
            => JniHandles.NewHandle ();
        public static void FinishCreateInstance (IntPtr instance, string constructorSignature, params JValue [] constructorParameters) { }

        /// <summary>
        /// Method and class lookups give a zero handle here, unlike JNI, which returns the method
        /// ID or the object's class.
        /// </summary>
        public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;
        public static IntPtr GetObjectClass (IntPtr jobject) => IntPtr.Zero;
        /// <summary>
        /// Every object counts as an instance of every class in this stub, unlike JNI's
        /// IsInstanceOf, which checks the object's class.
        /// </summary>
        public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => true;
        public static string GetClassNameFromInstance (IntPtr jobject) => JniHandles.Get (jobject)?.GetType ().FullName;

        /// <summary>
        /// The same handle comes back rather than a new global reference, and DeleteGlobalRef frees
        /// nothing.
        /// </summary>
        public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
        public static void DeleteGlobalRef (IntPtr jobject) { }
        public static void DeleteLocalRef (IntPtr jobject) => JniHandles.DeleteLocal (jobject);

        /// <summary>
        /// No Java method runs: void calls do nothing, object calls give a zero handle and boolean
        /// calls give false, whatever the arguments, while JNI invokes the method.
        /// </summary>
        public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) { }
        public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { }
        public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;
        public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
        public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => false;
        public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => false;

        public static IntPtr NewString (string text) => JniHandles.NewLocal (text);
        public static string GetString (IntPtr value, JniHandleOwnership transfer) => JniHandles.Get (value, transfer) as string;

        public static IntPtr NewArray<T> (T [] array) => JniHandles.NewLocal (array);
        public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => JniHandles.Get (array_ptr, transfer) as Array;
        public static void CopyArray<T> (IntPtr src, T [] dest)
        {
            if (JniHandles.Get (src) is T [] source && source != dest)
                Array.Copy (source, dest, Math.Min (source.Length, dest.Length));
        }
        public static void CopyArray<T> (T [] src, IntPtr dest)
        {
            if (JniHandles.Get (dest) is T [] target && target != src)
                Array.Copy (src, target, Math.Min (src.Length, target.Length));
        }

        public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
    }

    /// <summary>One JNI argument slot; the value is kept as raw bits, as JNI's jvalue union does.</summary>
    public struct JValue
    {
        readonly long value;
        public JValue (bool value) { this.value = value ? 1 : 0; }
        public JValue (sbyte value) { this.value = value; }
        public JValue (char value) { this.value = value; }
        public JValue (short value) { this.value = value; }
        public JValue (int value) { this.value = value; }
        public JValue (long value) { this.value = value; }
        public JValue (float value) { this.value = BitConverter.SingleToInt32Bits (value); }
        public JValue (double value) { this.value = BitConverter.DoubleToInt64Bits (value); }
        public JValue (IntPtr value) { this.value = (long) value; }
        public JValue (IJavaObject value) { this.value = value == null ? 0 : (long) value.Handle; }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// The delegate comes back unwrapped, unlike Mono.Android, which wraps it so that a managed
        /// exception thrown in a callback is handled before it reaches Java.
        /// </summary>
        public static Delegate CreateDelegate (Delegate dlg) => dlg;
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }
        public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType, isInterface) { }
    }

    /// <summary>java.util collections as .NET ones; a handle made for a collection gives it back.</summary>
    public class JavaCollection : List<object>
    {
        public static ICollection FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JniHandles.Get (handle, transfer) as ICollection;
        public static IntPtr ToLocalJniHandle (ICollection items) => JniHandles.NewLocal (items);
    }

    public class JavaList<T> : List<T>
    {
        public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JniHandles.Get (handle, transfer) as IList<T>;
        public static IntPtr ToLocalJniHandle (IList<T> items) => JniHandles.NewLocal (items);
    }

    public class JavaSet<T> : HashSet<T>
    {
        public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JniHandles.Get (handle, transfer) as ICollection<T>;
        public static IntPtr ToLocalJniHandle (ICollection<T> items) => JniHandles.NewLocal (items);
    }

    public class JavaDictionary<K, V> : Dictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JniHandles.Get (handle, transfer) as IDictionary<K, V>;
        public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary) => JniHandles.NewLocal (dictionary);
    }

    /// <summary>java.io.InputStream as a .NET Stream.</summary>
    public static class InputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle (Stream value) => JniHandles.NewLocal (value);
    }

    public static class InputStreamInvoker
    {
        public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JniHandles.Get (handle, transfer) as Stream;
    }

    /// <summary>Library resource ids are final here already: nothing to update.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues () { }
    }
}
