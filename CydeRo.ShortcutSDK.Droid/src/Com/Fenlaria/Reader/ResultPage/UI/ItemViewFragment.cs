/*
 * Acts as the managed peer of a Java fragment that exposes a WebView, a ShortcutWebViewClient, and
 * hooks to create the client, initialize the web view and set a user-agent builder. Each member
 * works in two directions: a C# call goes out to the Java method through _members, and a Java call
 * comes in through a static n_ callback that calls the virtual C# member. The nested
 * IUserAgentBuilderCallback interface stands for Java's UserAgentBuilderCallback.
 * IUserAgentBuilderCallbackInvoker wraps a Java object that implements that interface, so C# code
 * can call BuildUserAgent on it directly through JNI. SetUserAgentBuilder passes a callback, such
 * as an ItemViewActivity, to the Java fragment as its handle.
 */
using Android.OS;
using Android.Webkit;
using Android.Content;
using Com.Fenlaria.Reader.ResultPage.Webview;
using Android;
using Android.Runtime;
using Java.Interop;
using System;

/// Namepsace
namespace Com.Fenlaria.Reader.ResultPage.UI
{
    /// <summary>
    /// DoNotGenerateAcw = true binds this type to the existing Java class, so no new Java wrapper
    /// class is produced.
    /// </summary>
    [global::Android.Runtime.Register("com/fenlaria/reader/resultPage/ui/ItemViewFragment", DoNotGenerateAcw=true)]
	public class ItemViewFragment : AndroidX.Fragment.App.Fragment
	{
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// The runtime calls this constructor when it wraps a Java fragment that already exists.
		/// </summary>
		protected ItemViewFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe ItemViewFragment () : base (IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists, so construction stops
			// here and no duplicate is created.
			if (Handle != IntPtr.Zero)
				return;

			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [0];
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), __args);
			// SetHandle must run between StartCreateInstance and FinishCreateInstance, so the peer
			// is bound before construction completes.
			SetHandle (__r.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

        /// <summary>
        /// The third Register argument names the invoker type. The runtime uses it to wrap a Java
        /// object that implements this interface but has no managed peer.
        /// </summary>
        [Register("com/fenlaria/reader/resultPage/ui/ItemViewFragment$UserAgentBuilderCallback", "", "Com.Fenlaria.Reader.ResultPage.UI.ItemViewFragment/IUserAgentBuilderCallbackInvoker")]
        public interface IUserAgentBuilderCallback : IJavaObject, IDisposable, IJavaPeerable
		{
			/// <summary>
			/// The handler is looked up on the invoker type, in the assembly named after the comma.
			/// </summary>
			[Register("buildUserAgent", "(Ljava/lang/String;)Ljava/lang/String;", "GetBuildUserAgent_Ljava_lang_String_Handler:Com.Fenlaria.Reader.ResultPage.UI.ItemViewFragment/IUserAgentBuilderCallbackInvoker, CydeRo.ShortcutSDK.Droid")]
			string BuildUserAgent (string p0);
		}

		[global::Android.Runtime.Register ("com/fenlaria/reader/resultPage/ui/ItemViewFragment$UserAgentBuilderCallback", DoNotGenerateAcw=true)]
		internal class IUserAgentBuilderCallbackInvoker : Java.Lang.Object, IUserAgentBuilderCallback {
			/// <summary>
			/// This table belongs to the invoker and is keyed to the nested Java interface name,
			/// not to the fragment class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/resultPage/ui/ItemViewFragment$UserAgentBuilderCallback", typeof (IUserAgentBuilderCallbackInvoker));

			static IntPtr java_class_ref {
				// This is the handle of the interface class. Validate uses it for its instance-of
				// check.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// ThresholdClass returns the concrete class of the wrapped object, held in
				// class_ref, rather than the interface class.
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// This is a global reference owned by this invoker. The constructor sets it and
			/// Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			public static IUserAgentBuilderCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IUserAgentBuilderCallback> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Validate runs inside the base constructor call, so a handle that does not
				// implement the interface is rejected before the peer stores it. The exception
				// message names both the actual Java class and the expected one.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.fenlaria.reader.resultPage.ui.ItemViewFragment.UserAgentBuilderCallback"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The global reference is deleted once and then zeroed, so a second Dispose does
				// not delete it again.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IUserAgentBuilderCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is promoted to a global one so
				// it stays valid beyond the current JNI frame. The local reference is then
				// deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_buildUserAgent_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetBuildUserAgent_Ljava_lang_String_Handler ()
			{
				if (cb_buildUserAgent_Ljava_lang_String_ == null)
					cb_buildUserAgent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_BuildUserAgent_Ljava_lang_String_);
				return cb_buildUserAgent_Ljava_lang_String_;
			}

			static IntPtr n_BuildUserAgent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// This is the path for calls that come from Java. It resolves the peer, converts
				// the argument, and returns the result as a new Java string.
				IUserAgentBuilderCallback __this = global::Java.Lang.Object.GetObject<IUserAgentBuilderCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.NewString ( __this.BuildUserAgent (p0));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// The method ID is cached per instance. It is looked up against the object's concrete
			/// class on the first call only.
			/// </summary>
			IntPtr id_buildUserAgent_Ljava_lang_String_;
			public unsafe string BuildUserAgent (string p0)
			{
				if (id_buildUserAgent_Ljava_lang_String_ == IntPtr.Zero)
					id_buildUserAgent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "buildUserAgent", "(Ljava/lang/String;)Ljava/lang/String;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// TransferLocalRef frees the result's local reference after conversion. The
				// argument's local reference is deleted on the next line.
				var __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_buildUserAgent_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}
		}

		/// <summary>
		/// This delegate is built once, on first request, and reused afterwards.
		/// </summary>
		static Delegate cb_getWebView;
#pragma warning disable 0169
		static Delegate GetGetWebViewHandler ()
		{
			if (cb_getWebView == null)
				cb_getWebView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWebView);
			return cb_getWebView;
		}

		static IntPtr n_GetWebView (IntPtr jnienv, IntPtr native__this)
		{
			ItemViewFragment __this = global::Java.Lang.Object.GetObject<ItemViewFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The WebView goes back to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.WebView);
		}
#pragma warning restore 0169

		/// <summary>
		/// The property is virtual, so an override is reached both from C# and from Java through
		/// n_GetWebView.
		/// </summary>
		protected virtual unsafe global::Android.Webkit.WebView WebView {
			[Register ("getWebView", "()Landroid/webkit/WebView;", "GetGetWebViewHandler")]
			get {
				const string __id = "getWebView.()Landroid/webkit/WebView;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getWebViewClient;
#pragma warning disable 0169
		static Delegate GetGetWebViewClientHandler ()
		{
			if (cb_getWebViewClient == null)
				cb_getWebViewClient = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWebViewClient);
			return cb_getWebViewClient;
		}

		static IntPtr n_GetWebViewClient (IntPtr jnienv, IntPtr native__this)
		{
			ItemViewFragment __this = global::Java.Lang.Object.GetObject<ItemViewFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The WebViewClient goes back to Java as a local reference. A null property value
			// becomes a null handle.
			return JNIEnv.ToLocalJniHandle (__this.WebViewClient);
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter is registered as Java's getWebViewClient. It reads the value from Java on
		/// every access and does not cache it.
		/// </summary>
		protected virtual unsafe Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient WebViewClient {
			[Register ("getWebViewClient", "()Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient;", "GetGetWebViewClientHandler")]
			get {
				const string __id = "getWebViewClient.()Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_createWebViewClient_Landroid_app_Activity_;
#pragma warning disable 0169
		static Delegate GetCreateWebViewClient_Landroid_app_Activity_Handler ()
		{
			if (cb_createWebViewClient_Landroid_app_Activity_ == null)
				cb_createWebViewClient_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateWebViewClient_Landroid_app_Activity_);
			return cb_createWebViewClient_Landroid_app_Activity_;
		}

		static IntPtr n_CreateWebViewClient_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			ItemViewFragment __this = global::Java.Lang.Object.GetObject<ItemViewFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Activity argument is wrapped without taking ownership, because the Java caller
			// still holds the reference.
			global::Android.App.Activity context = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_context, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateWebViewClient (context));
			return __ret;
		}
#pragma warning restore 0169

		[Register ("createWebViewClient", "(Landroid/app/Activity;)Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient;", "GetCreateWebViewClient_Landroid_app_Activity_Handler")]
		protected virtual unsafe Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient CreateWebViewClient (global::Android.App.Activity context)
		{
			const string __id = "createWebViewClient.(Landroid/app/Activity;)Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient;";
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				// A null context is passed to Java as a zero handle.
				__args [0] = new Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive stops the context from being collected before the Java call returns,
				// so its handle stays valid during the call.
				GC.KeepAlive (context);
			}
		}

		static Delegate cb_initializeWebView_Landroid_webkit_WebView_;
#pragma warning disable 0169
		static Delegate GetInitializeWebView_Landroid_webkit_WebView_Handler ()
		{
			if (cb_initializeWebView_Landroid_webkit_WebView_ == null)
				cb_initializeWebView_Landroid_webkit_WebView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitializeWebView_Landroid_webkit_WebView_);
			return cb_initializeWebView_Landroid_webkit_WebView_;
		}

		static void n_InitializeWebView_Landroid_webkit_WebView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_webView)
		{
			ItemViewFragment __this = global::Java.Lang.Object.GetObject<ItemViewFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The WebView argument is resolved to its managed peer before the virtual
			// InitializeWebView is called, so an override receives a managed object.
			global::Android.Webkit.WebView webView = global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (native_webView, JniHandleOwnership.DoNotTransfer);
			__this.InitializeWebView (webView);
		}
#pragma warning restore 0169

		[Register ("initializeWebView", "(Landroid/webkit/WebView;)V", "GetInitializeWebView_Landroid_webkit_WebView_Handler")]
		protected virtual unsafe void InitializeWebView (global::Android.Webkit.WebView webView)
		{
			const string __id = "initializeWebView.(Landroid/webkit/WebView;)V";
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				// A null webView is passed to Java as a zero handle.
				__args [0] = new Java.Interop.JniArgumentValue ((webView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) webView).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps webView reachable, and so its handle valid, until the void Java
				// call has finished.
				GC.KeepAlive (webView);
			}
		}

		static Delegate cb_setUserAgentBuilder_Lcom_fenlaria_reader_resultPage_ui_ItemViewFragment_UserAgentBuilderCallback_;
#pragma warning disable 0169
		static Delegate GetSetUserAgentBuilder_Lcom_fenlaria_reader_resultPage_ui_ItemViewFragment_UserAgentBuilderCallback_Handler ()
		{
			if (cb_setUserAgentBuilder_Lcom_fenlaria_reader_resultPage_ui_ItemViewFragment_UserAgentBuilderCallback_ == null)
				cb_setUserAgentBuilder_Lcom_fenlaria_reader_resultPage_ui_ItemViewFragment_UserAgentBuilderCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUserAgentBuilder_Lcom_fenlaria_reader_resultPage_ui_ItemViewFragment_UserAgentBuilderCallback_);
			return cb_setUserAgentBuilder_Lcom_fenlaria_reader_resultPage_ui_ItemViewFragment_UserAgentBuilderCallback_;
		}

		static void n_SetUserAgentBuilder_Lcom_fenlaria_reader_resultPage_ui_ItemViewFragment_UserAgentBuilderCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userAgentBuilder)
		{
			ItemViewFragment __this = global::Java.Lang.Object.GetObject<ItemViewFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// If the Java callback object has no managed peer, it is wrapped through the invoker
			// named in the interface's Register attribute.
			IUserAgentBuilderCallback userAgentBuilder = global::Java.Lang.Object.GetObject<IUserAgentBuilderCallback> (native_userAgentBuilder, JniHandleOwnership.DoNotTransfer);
			__this.SetUserAgentBuilder (userAgentBuilder);
		}
#pragma warning restore 0169

		[Register ("setUserAgentBuilder", "(Lcom/fenlaria/reader/resultPage/ui/ItemViewFragment$UserAgentBuilderCallback;)V", "GetSetUserAgentBuilder_Lcom_fenlaria_reader_resultPage_ui_ItemViewFragment_UserAgentBuilderCallback_Handler")]
		public virtual unsafe void SetUserAgentBuilder (ItemViewFragment.IUserAgentBuilderCallback userAgentBuilder)
		{
			const string __id = "setUserAgentBuilder.(Lcom/fenlaria/reader/resultPage/ui/ItemViewFragment$UserAgentBuilderCallback;)V";
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				// The callback is cast to Java.Lang.Object to read its handle. A null callback is
				// passed as a zero handle.
				__args [0] = new Java.Interop.JniArgumentValue ((userAgentBuilder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) userAgentBuilder).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps the callback's managed peer alive until the Java call has
				// returned.
				GC.KeepAlive (userAgentBuilder);
			}
		}

		/// <summary>
		/// This shared table of JNI members is used by the constructor and every Invoke call in the
		/// fragment. It must use the fragment's exact Java class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/resultPage/ui/ItemViewFragment", typeof (ItemViewFragment));

	}
}
