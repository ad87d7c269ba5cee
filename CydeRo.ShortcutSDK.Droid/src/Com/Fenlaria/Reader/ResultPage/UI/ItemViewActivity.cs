/*
 * Acts as the managed peer of a Java activity class, so C# code and Java code can call each
 * other's methods on the same object. Calls made from C# go out through JNI to the Java method
 * with the same name. Calls made from Java arrive through a static n_ callback, which finds the
 * managed object and calls its virtual member, so a C# override runs. Every member looks up its
 * Java class and methods through the shared _members table. The class also implements the
 * fragment's user-agent callback interface, so an instance can be passed to
 * ItemViewFragment.SetUserAgentBuilder.
 */
using System;

using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Android.Views.InputMethods;
using Android.Content;
using Android.Views;

// Namespace
namespace Com.Fenlaria.Reader.ResultPage.UI
{
    /// <summary>
    /// DoNotGenerateAcw = true binds this type to the existing Java class named in the attribute,
    /// instead of creating a new Java wrapper class for it.
    /// </summary>
    [Android.Runtime.RegisterAttribute("com/fenlaria/reader/resultPage/ui/ItemViewActivity", DoNotGenerateAcw = true)]
    public class ItemViewActivity : AndroidX.AppCompat.App.AppCompatActivity, Com.Fenlaria.Reader.ResultPage.UI.ItemViewFragment.IUserAgentBuilderCallback

    {
        /// <summary>
        /// Tag name string.
        /// </summary>
        /// <value>The tag.</value>
        [Android.Runtime.Register("TAG")]
        protected static string Tag {
            get {
                // The static TAG field is read from Java on every access and is not cached.
                // TransferLocalRef lets the string conversion release the local reference it
                // receives.
                return Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }

        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType give the interop runtime this peer's Java class and its
        /// managed type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// The runtime calls this constructor when it wraps a Java object that already exists. The
        /// transfer argument says whether the peer takes over that reference.
        /// </summary>
        protected ItemViewActivity (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe ItemViewActivity () : base (IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists, for example when Java
            // created it first, so no second Java instance is made.
            if (Handle != IntPtr.Zero)
                return;

            // The argument array is empty because the "()V" constructor takes no arguments.
            Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [0];
            // The Java object is created for GetType(), so a subclass gets its own type. SetHandle
            // must bind the peer before FinishCreateInstance finishes construction.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), __args);
            SetHandle (__r.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        /// <summary>
        /// Holds the delegate from its first creation on, so it is built only once.
        /// </summary>
        static Delegate cb_buildUserAgent_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetBuildUserAgent_Ljava_lang_String_Handler ()
        {
            // The Register attribute on BuildUserAgent names this method. The runtime calls it to
            // get the native entry point for Java's buildUserAgent.
            if (cb_buildUserAgent_Ljava_lang_String_ == null)
                cb_buildUserAgent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_BuildUserAgent_Ljava_lang_String_);
            return cb_buildUserAgent_Ljava_lang_String_;
        }

        static IntPtr n_BuildUserAgent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userAgentString)
        {
            // DoNotTransfer is used because the Java caller still owns the references to this
            // object and to the argument.
            ItemViewActivity __this = Java.Lang.Object.GetObject<Com.Fenlaria.Reader.ResultPage.UI.ItemViewActivity> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            var userAgentString = Android.Runtime.JNIEnv.GetString (native_userAgentString, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The call goes through the virtual BuildUserAgent, so an override runs. The result is
            // handed back to Java as a newly created Java string.
            return Android.Runtime.JNIEnv.NewString (__this.BuildUserAgent (userAgentString));
        }
#pragma warning restore 0169

        [Android.Runtime.Register ("buildUserAgent", "(Ljava/lang/String;)Ljava/lang/String;", "GetBuildUserAgent_Ljava_lang_String_Handler")]
        public virtual unsafe string BuildUserAgent (string userAgentString)
        {
            // This is the C#-to-Java path. The local reference to the argument string is deleted
            // in finally, so it is released even if the Java call throws.
            IntPtr native_userAgentString = Android.Runtime.JNIEnv.NewString (userAgentString);
            try {
                Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
                __args [0] = new Java.Interop.JniArgumentValue (native_userAgentString);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("buildUserAgent.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
                // TransferLocalRef releases the local reference to the result after it has been
                // converted to a managed string.
                return Android.Runtime.JNIEnv.GetString (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_userAgentString);
            }
        }

        static Delegate cb_createFragment;
#pragma warning disable 0169
        static Delegate GetCreateFragmentHandler ()
        {
            if (cb_createFragment == null)
                cb_createFragment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateFragment);
            return cb_createFragment;
        }

        static IntPtr n_CreateFragment (IntPtr jnienv, IntPtr native__this)
        {
            ItemViewActivity __this = Java.Lang.Object.GetObject<Com.Fenlaria.Reader.ResultPage.UI.ItemViewActivity> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives the Java caller a local reference to the fragment that
            // CreateFragment returns.
            return Android.Runtime.JNIEnv.ToLocalJniHandle (__this.CreateFragment ());
        }
#pragma warning restore 0169

        [Android.Runtime.Register ("createFragment", "()Lcom/fenlaria/reader/resultPage/ui/ItemViewFragment;", "GetCreateFragmentHandler")]
        protected virtual unsafe Com.Fenlaria.Reader.ResultPage.UI.ItemViewFragment CreateFragment ()
        {
            const string __id = "createFragment.()Lcom/fenlaria/reader/resultPage/ui/ItemViewFragment;";
            // The argument list is null because createFragment takes no parameters.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<Com.Fenlaria.Reader.ResultPage.UI.ItemViewFragment> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// This shared table of JNI members is used by every constructor, property and Invoke call
        /// above. Its class name string must match the Java class exactly.
        /// </summary>
        static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("com/fenlaria/reader/resultPage/ui/ItemViewActivity", typeof (ItemViewActivity));
    }
}
