// Stand-in for Mono.Android / Java.Interop (not served here): the peer-member and JNI value types
// that generated binding code calls. Plain, no JNI: method calls return defaults, instance fields keep
// what is set on them.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference (IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
        public bool IsValid => Handle != IntPtr.Zero;
    }

    /// <summary>One JNI argument slot; the value is kept as raw bits, as JNI's jvalue union does.</summary>
    public struct JniArgumentValue
    {
        readonly long value;
        public JniArgumentValue (bool value) { this.value = value ? 1 : 0; }
        public JniArgumentValue (sbyte value) { this.value = value; }
        public JniArgumentValue (char value) { this.value = value; }
        public JniArgumentValue (short value) { this.value = value; }
        public JniArgumentValue (int value) { this.value = value; }
        public JniArgumentValue (long value) { this.value = value; }
        public JniArgumentValue (float value) { this.value = BitConverter.SingleToInt32Bits (value); }
        public JniArgumentValue (double value) { this.value = BitConverter.DoubleToInt64Bits (value); }
        public JniArgumentValue (IntPtr value) { this.value = (long) value; }
        public JniArgumentValue (JniObjectReference value) { this.value = (long) value.Handle; }
        public JniArgumentValue (IJavaPeerable value) { this.value = value == null ? 0 : (long) value.PeerReference.Handle; }
    }

    public class JniType
    {
        public JniType (string name) { Name = name; PeerReference = new JniObjectReference (JniHandles.NewLocal (name)); }
        public string Name { get; }
        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
            : this (jniPeerTypeName, managedPeerType, false) { }

        public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType (jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods ();
            InstanceFields = new JniInstanceFields ();
            StaticMethods = new JniStaticMethods ();
            StaticFields = new JniStaticFields ();
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        /// <summary>Java methods: no Java runs here, so calls do nothing and return defaults. Creating an
        /// instance hands out a fresh handle for the managed peer.</summary>
        public sealed unsafe class JniInstanceMethods
        {
            public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
                => new JniObjectReference (JniHandles.NewHandle ());
            public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
            public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
            public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
            public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
            public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
            public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
            public float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
            public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        }

        /// <summary>Java instance fields, kept per peer: a value set is the value read back.</summary>
        public sealed class JniInstanceFields
        {
            static readonly ConditionalWeakTable<IJavaPeerable, Dictionary<string, object>> values = new ConditionalWeakTable<IJavaPeerable, Dictionary<string, object>> ();

            Dictionary<string, object> Of (IJavaPeerable self) => values.GetOrCreateValue (self);
            T Get<T> (string encodedMember, IJavaPeerable self)
            {
                lock (values)
                    return Of (self).TryGetValue (encodedMember, out var v) && v is T t ? t : default;
            }
            void Set (string encodedMember, IJavaPeerable self, object value)
            {
                lock (values)
                    Of (self) [encodedMember] = value;
            }

            public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => Get<bool> (encodedMember, self);
            public int GetInt32Value (string encodedMember, IJavaPeerable self) => Get<int> (encodedMember, self);
            public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self)
                => new JniObjectReference (JniHandles.ToLocal (Get<object> (encodedMember, self)));
            public void SetValue (string encodedMember, IJavaPeerable self, bool value) => Set (encodedMember, self, value);
            public void SetValue (string encodedMember, IJavaPeerable self, int value) => Set (encodedMember, self, value);
            public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value)
                => Set (encodedMember, self, JniHandles.Get (value.Handle));
        }

        public sealed unsafe class JniStaticMethods
        {
            /// <summary>
            /// Static calls do nothing here and return an invalid reference.
            /// </summary>
            public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) { }
            public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => default;
        }

        /// <summary>Java static fields: their values live in Java, so none is known here.</summary>
        public sealed class JniStaticFields
        {
            public JniObjectReference GetObjectValue (string encodedMember) => default;
        }
    }

    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }
        public string [] TypeParameters { get; }
    }

    /// <summary>Wires a .NET event to a Java listener: one implementor per source, created with the first
    /// handler and removed with the last.</summary>
    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor,
                Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            TImplementor impl = null;
            if (implementor == null || !TryGet (implementor, out impl)) {
                impl = creator ();
                implementor = new WeakReference (impl, true);
                setListener (impl);
            }
            add (impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor,
                Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (implementor == null || !TryGet (implementor, out TImplementor impl))
                return;
            remove (impl);
            if (empty (impl)) {
                unsetListener (impl);
                impl.Dispose ();
                implementor = null;
            }
        }

        static bool TryGet<T> (WeakReference reference, out T value) where T : class
        {
            value = reference.Target as T;
            return value != null;
        }
    }
}
