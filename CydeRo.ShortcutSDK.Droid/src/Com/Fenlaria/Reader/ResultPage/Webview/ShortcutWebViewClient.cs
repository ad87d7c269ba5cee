/*
 * Makes a Java WebView client class usable from C#, so that managed code can construct it, call
 * its Java methods and override them in a subclass. Each bound Java method has two parts, both
 * working through the shared _members table. The first is a managed wrapper that invokes the Java
 * method by its "name.signature" key. The second is a static native callback that Java reaches
 * when a managed subclass overrides the method; it finds the managed peer and calls the virtual.
 * The two nested Java listener interfaces get Invoker classes that wrap Java-side implementations.
 * The open-file listener is also exposed as a C# event through an implementor object whose weak
 * reference the class keeps.
 */
using Android.App;
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Fenlaria.Reader.ResultPage.Webview
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.resultPage.webview']/class[@name='ShortcutWebViewClient']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient", DoNotGenerateAcw=true)]
	public class ShortcutWebViewClient : global::Android.Webkit.WebViewClient {
		/// <summary>
		/// Subscribing hands the handler to one shared implementor object. On the first
		/// subscription, or after the earlier implementor has been collected, EventHelper creates a
		/// new implementor through the factory below and installs it as the Java listener by
		/// assigning OnOpenFileListener.
		/// </summary>
		public event global::System.EventHandler<OpenFileEventArgs> OpenFile {
			add {
				// The weak reference is passed by ref so that EventHelper can replace it when it
				// creates a new implementor.
				global::Java.Interop.EventHelper.AddEventHandler<ShortcutWebViewClient.IOnOpenFileListener, ShortcutWebViewClient.IOnOpenFileListenerImplementor>(
						ref weak_implementor___SetOnOpenFileListener,
						__CreateIOnOpenFileListenerImplementor,
						(__v) => OnOpenFileListener = __v,
						__h => __h.Handler += value);
			}
			remove {
				// After the handler is removed, __IsEmpty tells EventHelper whether any handlers
				// remain. When none remain, the Java listener is cleared by writing null to
				// OnOpenFileListener.
				global::Java.Interop.EventHelper.RemoveEventHandler<ShortcutWebViewClient.IOnOpenFileListener, ShortcutWebViewClient.IOnOpenFileListenerImplementor>(
						ref weak_implementor___SetOnOpenFileListener,
						ShortcutWebViewClient.IOnOpenFileListenerImplementor.__IsEmpty,
						(__v) => OnOpenFileListener = null,
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this client as the sender, so event handlers receive the client as their sender
		/// argument rather than the implementor.
		/// </summary>
		private IOnOpenFileListenerImplementor __CreateIOnOpenFileListenerImplementor()
		{
			return new IOnOpenFileListenerImplementor (this);
		}

		/// <summary>
		/// Carries the one string that Java passed to onClick. P0 exposes it unchanged, so it can
		/// be null if Java passed null.
		/// </summary>
		public class OpenFileEventArgs : global::System.EventArgs
		{
			public OpenFileEventArgs (string p0)
			{
				this.p0 = p0;
			}
			string p0;
			public string P0 { get { return p0; } }
		}

		/// <summary>
		/// This type derives from Java.Lang.Object and has a registered Java name, so it has its
		/// own Java peer, and Java code holds that peer as its OnOpenFileListener. Java calls to
		/// onClick reach the managed OnClick below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient_OnOpenFileListenerImplementor")]
		internal sealed class IOnOpenFileListenerImplementor : global::Java.Lang.Object, IOnOpenFileListener {
			/// <summary>
			/// The object reported as sender to every handler. It is set once in the constructor.
			/// </summary>
			object sender;
			public global::System.EventHandler<OpenFileEventArgs> Handler;

			/// <summary>
			/// StartCreateInstance allocates the Java peer through its no-argument constructor, and
			/// the base takes over the returned local reference. FinishCreateInstance then runs
			/// that Java constructor on the object now bound to this managed instance.
			/// </summary>
			public IOnOpenFileListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient_OnOpenFileListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// The delegate is copied to a local first, so a handler removed between the null check
			/// and the call cannot cause a NullReferenceException. If no handlers are attached, the
			/// click is dropped silently.
			/// </summary>
			public void OnClick (string p0)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new OpenFileEventArgs (p0));
			}

			/// <summary>
			/// EventHelper calls this during removal to decide whether the implementor is still
			/// needed.
			/// </summary>
			internal static bool __IsEmpty (IOnOpenFileListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// The third Register argument names the Invoker type that the runtime uses to wrap Java
		/// objects implementing this interface that did not start in C#.
		/// </summary>
		[global::Android.Runtime.Register ("com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnOpenFileListener", "", "Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient/IOnOpenFileListenerInvoker")]
		public interface IOnOpenFileListener : global::Android.Runtime.IJavaObject {
			/// <summary>
			/// The connector string names the static method on the Invoker that supplies the native
			/// callback for onClick.
			/// </summary>
			[global::Android.Runtime.Register ("onClick", "(Ljava/lang/String;)V", "GetOnClick_Ljava_lang_String_Handler:Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient/IOnOpenFileListenerInvoker, CydeRo.ShortcutSDK.Droid")]
			void OnClick (string p0);

		}
		/// <summary>
		/// Wraps a Java-side implementation of OnOpenFileListener. Calls on it go back into Java
		/// through a method ID looked up on the wrapped object's runtime class.
		/// </summary>
		[global::Android.Runtime.Register ("com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnOpenFileListener", DoNotGenerateAcw=true)]
		internal class IOnOpenFileListenerInvoker : global::Java.Lang.Object, IOnOpenFileListener {

			/// <summary>
			/// This table is keyed to the interface's Java name. It is used only for the interface
			/// class reference and the managed peer type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnOpenFileListener", typeof (IOnOpenFileListenerInvoker));

			/// <summary>
			/// The interface class reference. Validate uses it to check that a handle really
			/// implements the interface.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the runtime class of the wrapped object rather than the interface class,
			/// because class_ref is filled from GetObjectClass in the constructor.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// A global reference to the wrapped object's concrete class. The constructor creates
			/// it and Dispose releases it. It is zero before construction finishes and after
			/// disposal.
			/// </summary>
			IntPtr class_ref;

			public static IOnOpenFileListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnOpenFileListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor sees the handle. A handle whose object does not
			/// implement the interface throws InvalidCastException, and the message names the
			/// object's actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.fenlaria.reader.resultPage.webview.ShortcutWebViewClient.OnOpenFileListener"));
				return handle;
			}

			/// <summary>
			/// The reference is zeroed after it is deleted, so a second Dispose skips
			/// DeleteGlobalRef instead of deleting the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference, which is valid only within the current JNI
			/// frame. It is promoted to a global reference so that later OnClick calls can use it,
			/// and the local reference is deleted so it does not take up a slot in the local
			/// reference table.
			/// </summary>
			public IOnOpenFileListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Caches the marshaling delegate. It is created on first request and reused after
			/// that.
			/// </summary>
			static Delegate cb_onClick_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// The runtime looks this method up by the name given in the interface's Register
			/// attribute, so renaming it would break the binding of onClick.
			/// </summary>
			static Delegate GetOnClick_Ljava_lang_String_Handler ()
			{
				if (cb_onClick_Ljava_lang_String_ == null)
					cb_onClick_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnClick_Ljava_lang_String_);
				return cb_onClick_Ljava_lang_String_;
			}

			/// <summary>
			/// Java reaches this when it calls onClick on a managed implementation. The peer is
			/// looked up without taking ownership of the Java reference, the Java string is
			/// converted to a managed string (null stays null), and the managed OnClick is called.
			/// </summary>
			static void n_OnClick_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnOpenFileListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnOpenFileListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnClick (p0!);
			}
#pragma warning restore 0169

			/// <summary>
			/// The method ID is cached per instance. It is resolved against class_ref on the first
			/// call.
			/// </summary>
			IntPtr id_onClick_Ljava_lang_String_;
			public unsafe void OnClick (string p0)
			{
				if (id_onClick_Ljava_lang_String_ == IntPtr.Zero)
					id_onClick_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onClick", "(Ljava/lang/String;)V");
				// The managed string is turned into a new Java string local reference, which is
				// passed as the only argument and deleted once CallVoidMethod returns.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onClick_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		/// <summary>
		/// A Java callback interface with one no-argument method. It is registered on the client
		/// through SetOnPageFinishedLoadingListener, which has no matching getter.
		/// </summary>
		[global::Android.Runtime.Register ("com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnPageFinishedLoading", "", "Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient/IOnPageFinishedLoadingInvoker")]
		public interface IOnPageFinishedLoading : global::Android.Runtime.IJavaObject {
			[global::Android.Runtime.Register ("onPageFinishedLoading", "()V", "GetOnPageFinishedLoadingHandler:Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient/IOnPageFinishedLoadingInvoker, CydeRo.ShortcutSDK.Droid")]
			void OnPageFinishedLoading ();

		}
		/// <summary>
		/// Follows the same wrapping pattern as IOnOpenFileListenerInvoker, but for the
		/// page-finished interface, whose method takes no arguments.
		/// </summary>
		[global::Android.Runtime.Register ("com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnPageFinishedLoading", DoNotGenerateAcw=true)]
		internal class IOnPageFinishedLoadingInvoker : global::Java.Lang.Object, IOnPageFinishedLoading {

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnPageFinishedLoading", typeof (IOnPageFinishedLoadingInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// A global reference to the wrapped object's class. It is created in the constructor
			/// and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static IOnPageFinishedLoading GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnPageFinishedLoading> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException when the handle's object does not implement
			/// OnPageFinishedLoading.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.fenlaria.reader.resultPage.webview.ShortcutWebViewClient.OnPageFinishedLoading"));
				return handle;
			}

			/// <summary>
			/// Zeroing after deletion keeps repeated disposal from releasing the same global
			/// reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Promotes the object's class to a global reference for later method lookups and frees
			/// the temporary local reference.
			/// </summary>
			public IOnPageFinishedLoadingInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onPageFinishedLoading;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once and reuses it after that. The interface's Register
			/// connector string refers to this method by name.
			/// </summary>
			static Delegate GetOnPageFinishedLoadingHandler ()
			{
				if (cb_onPageFinishedLoading == null)
					cb_onPageFinishedLoading = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPageFinishedLoading);
				return cb_onPageFinishedLoading;
			}

			/// <summary>
			/// Finds the managed implementation for the Java object without taking ownership and
			/// forwards the call to it.
			/// </summary>
			static void n_OnPageFinishedLoading (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnPageFinishedLoading __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnPageFinishedLoading> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnPageFinishedLoading ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Resolved lazily on the first call and reused for the lifetime of this wrapper.
			/// </summary>
			IntPtr id_onPageFinishedLoading;
			/// <summary>
			/// Takes no arguments, so nothing is marshaled; the call goes straight to Java.
			/// </summary>
			public void OnPageFinishedLoading ()
			{
				if (id_onPageFinishedLoading == IntPtr.Zero)
					id_onPageFinishedLoading = JNIEnv.GetMethodID (class_ref, "onPageFinishedLoading", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onPageFinishedLoading);
			}

		}

		/// <summary>
		/// Every field access and method call on the client goes through this table. Its Java class
		/// name must match the registered name, or the lookups by "name.signature" fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/resultPage/webview/ShortcutWebViewClient", typeof (ShortcutWebViewClient));
		/// <summary>
		/// Holds the event implementor weakly, so this managed reference alone does not keep it
		/// alive. The Java side holds the implementor as its listener after the setter runs.
		/// </summary>
		WeakReference? weak_implementor___SetOnOpenFileListener;

		/// <summary>
		/// Reads the Java static field TAG through JNI on every access. TransferLocalRef lets the
		/// conversion release the local reference it received.
		/// </summary>
		[Register ("TAG")]
		public static string Tag {
			get {
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Reads and writes the Java instance field "context" directly, not through a getter
		/// method, so each access crosses JNI. Null is allowed on both the get and the set.
		/// </summary>
		[Register ("context")]
		protected Activity? Context {
			get {
				const string __id = "context.Landroid/app/Activity;";
				// The field read returns a local reference, and GetObject takes it over with
				// TransferLocalRef.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "context.Landroid/app/Activity;";
				// A null value becomes a zero handle, which stores a Java null. The temporary
				// local reference is deleted in finally even if SetValue throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Hides the base class's class_ref, so code in this type gets this Java class and not the
		/// one for WebViewClient.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java.Interop library compares the instance's type with ThresholdType. When a C#
		/// subclass is involved, calls go nonvirtually to this Java class, so a subclass override
		/// that calls base reaches the Java code instead of looping back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java instance. No new Java object is created
		/// here.
		/// </summary>
		protected ShortcutWebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java client bound to the given Activity.
		/// </summary>
		[Register (".ctor", "(Landroid/app/Activity;)V", "")]
		public unsafe ShortcutWebViewClient (global::Android.App.Activity context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the runtime activates this managed object for a
			// Java instance that already exists. Creating a second Java object is then skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// GetType() is passed so that a C# subclass allocates its own Java class rather
				// than the base one. SetHandle runs before FinishCreateInstance, so callbacks
				// raised while the Java constructor runs can already find this managed peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Activity;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Activity;)V", this, __args);
			} finally {
				// Only the raw handle of context went to Java, so this keeps the managed Activity
				// from being collected until the Java constructor has returned.
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Caches the callback delegate for getOnOpenFileListener. It is created on first request.
		/// </summary>
		static Delegate? cb_getOnOpenFileListener;
#pragma warning disable 0169
		static Delegate GetGetOnOpenFileListenerHandler ()
		{
			if (cb_getOnOpenFileListener == null)
				cb_getOnOpenFileListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOnOpenFileListener);
			return cb_getOnOpenFileListener;
		}

		/// <summary>
		/// Java reaches this when it calls getOnOpenFileListener on a managed subclass. The
		/// subclass's property value is returned as a new local reference, or zero for null.
		/// </summary>
		static IntPtr n_GetOnOpenFileListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.OnOpenFileListener);
		}
#pragma warning restore 0169

		static Delegate? cb_setOnOpenFileListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnOpenFileListener_;
#pragma warning disable 0169
		static Delegate GetSetOnOpenFileListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnOpenFileListener_Handler ()
		{
			if (cb_setOnOpenFileListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnOpenFileListener_ == null)
				cb_setOnOpenFileListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnOpenFileListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnOpenFileListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnOpenFileListener_);
			return cb_setOnOpenFileListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnOpenFileListener_;
		}

		/// <summary>
		/// Java reaches this when setOnOpenFileListener is called on a managed subclass. The Java
		/// listener is wrapped (an Invoker is used if it came from Java) and assigned to the
		/// virtual property.
		/// </summary>
		static void n_SetOnOpenFileListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnOpenFileListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onOpenPDFListener)
		{
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnOpenFileListener? onOpenPDFListener = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnOpenFileListener> (native_onOpenPDFListener, JniHandleOwnership.DoNotTransfer)!;
			__this.OnOpenFileListener = onOpenPDFListener;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and the setter each call the Java methods every time; nothing is cached on
		/// the managed side. The OpenFile event writes this property, so assigning it directly
		/// replaces or clears the listener that the event installed.
		/// </summary>
		public virtual unsafe global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnOpenFileListener? OnOpenFileListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.resultPage.webview']/class[@name='ShortcutWebViewClient']/method[@name='getOnOpenFileListener' and count(parameter)=0]"
			[Register ("getOnOpenFileListener", "()Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnOpenFileListener;", "GetGetOnOpenFileListenerHandler")]
			get {
				const string __id = "getOnOpenFileListener.()Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnOpenFileListener;";
				// The local reference in the result is handed to GetObject with TransferLocalRef,
				// so it is released once it has been wrapped.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnOpenFileListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.resultPage.webview']/class[@name='ShortcutWebViewClient']/method[@name='setOnOpenFileListener' and count(parameter)=1 and parameter[1][@type='com.fenlaria.reader.resultPage.webview.ShortcutWebViewClient.OnOpenFileListener']]"
			[Register ("setOnOpenFileListener", "(Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnOpenFileListener;)V", "GetSetOnOpenFileListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnOpenFileListener_Handler")]
			set {
				const string __id = "setOnOpenFileListener.(Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnOpenFileListener;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as a Java null, which passes null to the Java
					// setOnOpenFileListener.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Caches the callback delegate for getWebViewCapabilities. It is created lazily.
		/// </summary>
		static Delegate? cb_getWebViewCapabilities;
#pragma warning disable 0169
		static Delegate GetGetWebViewCapabilitiesHandler ()
		{
			if (cb_getWebViewCapabilities == null)
				cb_getWebViewCapabilities = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWebViewCapabilities);
			return cb_getWebViewCapabilities;
		}

		/// <summary>
		/// Turns a managed subclass's dictionary back into a Java Map handle for the Java caller. A
		/// null dictionary is expected to give a zero handle.
		/// </summary>
		static IntPtr n_GetWebViewCapabilities (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaDictionary<string?, global::Java.Lang.Boolean>.ToLocalJniHandle (__this.WebViewCapabilities);
		}
#pragma warning restore 0169

		/// <summary>
		/// Converts the Java Map returned by getWebViewCapabilities into a JavaDictionary wrapper
		/// over that map, with Java Boolean values. A null Map from Java comes back as null.
		/// </summary>
		protected virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Boolean>? WebViewCapabilities {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.resultPage.webview']/class[@name='ShortcutWebViewClient']/method[@name='getWebViewCapabilities' and count(parameter)=0]"
			[Register ("getWebViewCapabilities", "()Ljava/util/Map;", "GetGetWebViewCapabilitiesHandler")]
			get {
				const string __id = "getWebViewCapabilities.()Ljava/util/Map;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaDictionary<string?, global::Java.Lang.Boolean>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_downloadFile_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetDownloadFile_Ljava_lang_String_Handler ()
		{
			if (cb_downloadFile_Ljava_lang_String_ == null)
				cb_downloadFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DownloadFile_Ljava_lang_String_);
			return cb_downloadFile_Ljava_lang_String_;
		}

		/// <summary>
		/// Java reaches this for downloadFile overridden in C#. A null Java string arrives as a
		/// null url.
		/// </summary>
		static void n_DownloadFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
		{
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
			__this.DownloadFile (url);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.resultPage.webview']/class[@name='ShortcutWebViewClient']/method[@name='downloadFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("downloadFile", "(Ljava/lang/String;)V", "GetDownloadFile_Ljava_lang_String_Handler")]
		public virtual unsafe void DownloadFile (string? url)
		{
			// The url is copied into a new Java string local reference. The finally block deletes
			// it even if the Java call throws.
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				const string __id = "downloadFile.(Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_url);
				// Calls the method virtually or nonvirtually according to ThresholdType, so a
				// subclass's base.DownloadFile runs the Java implementation.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

		/// <summary>
		/// Caches the callback delegate for overrideEmail. It is created on first request.
		/// </summary>
		static Delegate? cb_overrideEmail_Landroid_net_Uri_;
#pragma warning disable 0169
		static Delegate GetOverrideEmail_Landroid_net_Uri_Handler ()
		{
			if (cb_overrideEmail_Landroid_net_Uri_ == null)
				cb_overrideEmail_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OverrideEmail_Landroid_net_Uri_);
			return cb_overrideEmail_Landroid_net_Uri_;
		}

		/// <summary>
		/// Wraps the Java Uri without taking ownership and passes it to the overridable managed
		/// OverrideEmail.
		/// </summary>
		static void n_OverrideEmail_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_uri)
		{
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Net.Uri? uri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_uri, JniHandleOwnership.DoNotTransfer)!;
			__this.OverrideEmail (uri);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.resultPage.webview']/class[@name='ShortcutWebViewClient']/method[@name='overrideEmail' and count(parameter)=1 and parameter[1][@type='android.net.Uri']]"
		[Register ("overrideEmail", "(Landroid/net/Uri;)V", "GetOverrideEmail_Landroid_net_Uri_Handler")]
		public virtual unsafe void OverrideEmail (global::Android.Net.Uri? uri)
		{
			try {
				const string __id = "overrideEmail.(Landroid/net/Uri;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null uri is sent as a Java null. KeepAlive in finally keeps the managed Uri
				// reachable until Java has used its handle.
				__args [0] = new JniArgumentValue (uri == null ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (uri);
			}
		}

		/// <summary>
		/// Caches the callback delegate for overrideTel. It is created on first request.
		/// </summary>
		static Delegate? cb_overrideTel_Landroid_net_Uri_;
#pragma warning disable 0169
		static Delegate GetOverrideTel_Landroid_net_Uri_Handler ()
		{
			if (cb_overrideTel_Landroid_net_Uri_ == null)
				cb_overrideTel_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OverrideTel_Landroid_net_Uri_);
			return cb_overrideTel_Landroid_net_Uri_;
		}

		/// <summary>
		/// Wraps the Java Uri and forwards it to the overridable managed OverrideTel.
		/// </summary>
		static void n_OverrideTel_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_uri)
		{
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Net.Uri? uri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_uri, JniHandleOwnership.DoNotTransfer)!;
			__this.OverrideTel (uri);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.resultPage.webview']/class[@name='ShortcutWebViewClient']/method[@name='overrideTel' and count(parameter)=1 and parameter[1][@type='android.net.Uri']]"
		[Register ("overrideTel", "(Landroid/net/Uri;)V", "GetOverrideTel_Landroid_net_Uri_Handler")]
		public virtual unsafe void OverrideTel (global::Android.Net.Uri? uri)
		{
			try {
				const string __id = "overrideTel.(Landroid/net/Uri;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null uri is sent as a Java null reference. In every case the call goes through
				// the Java method registered as overrideTel.
				__args [0] = new JniArgumentValue (uri == null ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (uri);
			}
		}

		/// <summary>
		/// Caches the callback delegate for setOnPageFinishedLoadingListener. It is created on
		/// first request.
		/// </summary>
		static Delegate? cb_setOnPageFinishedLoadingListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnPageFinishedLoading_;
#pragma warning disable 0169
		static Delegate GetSetOnPageFinishedLoadingListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnPageFinishedLoading_Handler ()
		{
			if (cb_setOnPageFinishedLoadingListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnPageFinishedLoading_ == null)
				cb_setOnPageFinishedLoadingListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnPageFinishedLoading_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnPageFinishedLoadingListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnPageFinishedLoading_);
			return cb_setOnPageFinishedLoadingListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnPageFinishedLoading_;
		}

		/// <summary>
		/// Wraps the Java listener, using IOnPageFinishedLoadingInvoker for Java-side
		/// implementations, and passes it to the overridable managed setter.
		/// </summary>
		static void n_SetOnPageFinishedLoadingListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnPageFinishedLoading_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onPageFinishedLoadingListener)
		{
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnPageFinishedLoading? onPageFinishedLoadingListener = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnPageFinishedLoading> (native_onPageFinishedLoadingListener, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOnPageFinishedLoadingListener (onPageFinishedLoadingListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.resultPage.webview']/class[@name='ShortcutWebViewClient']/method[@name='setOnPageFinishedLoadingListener' and count(parameter)=1 and parameter[1][@type='com.fenlaria.reader.resultPage.webview.ShortcutWebViewClient.OnPageFinishedLoading']]"
		[Register ("setOnPageFinishedLoadingListener", "(Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnPageFinishedLoading;)V", "GetSetOnPageFinishedLoadingListener_Lcom_fenlaria_reader_resultPage_webview_ShortcutWebViewClient_OnPageFinishedLoading_Handler")]
		public virtual unsafe void SetOnPageFinishedLoadingListener (global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient.IOnPageFinishedLoading? onPageFinishedLoadingListener)
		{
			// Passing null sends a Java null to setOnPageFinishedLoadingListener. KeepAlive keeps
			// the listener's managed peer reachable until Java has used its handle.
			try {
				const string __id = "setOnPageFinishedLoadingListener.(Lcom/fenlaria/reader/resultPage/webview/ShortcutWebViewClient$OnPageFinishedLoading;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((onPageFinishedLoadingListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onPageFinishedLoadingListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (onPageFinishedLoadingListener);
			}
		}

		/// <summary>
		/// Caches the callback delegate for the (WebView, Uri) overload of
		/// shouldOverrideUrlLoading. It is created on first request.
		/// </summary>
		static Delegate? cb_shouldOverrideUrlLoading_Landroid_webkit_WebView_Landroid_net_Uri_;
#pragma warning disable 0169
		static Delegate GetShouldOverrideUrlLoading_Landroid_webkit_WebView_Landroid_net_Uri_Handler ()
		{
			if (cb_shouldOverrideUrlLoading_Landroid_webkit_WebView_Landroid_net_Uri_ == null)
				cb_shouldOverrideUrlLoading_Landroid_webkit_WebView_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_ShouldOverrideUrlLoading_Landroid_webkit_WebView_Landroid_net_Uri_);
			return cb_shouldOverrideUrlLoading_Landroid_webkit_WebView_Landroid_net_Uri_;
		}

		/// <summary>
		/// Java reaches this when a managed subclass overrides this overload. The returned bool
		/// goes back to Java unchanged as the method's result.
		/// </summary>
		static bool n_ShouldOverrideUrlLoading_Landroid_webkit_WebView_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view, IntPtr native_uri)
		{
			global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.ResultPage.Webview.ShortcutWebViewClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Webkit.WebView? view = global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (native_view, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Net.Uri? uri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_uri, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ShouldOverrideUrlLoading (view, uri);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.resultPage.webview']/class[@name='ShortcutWebViewClient']/method[@name='shouldOverrideUrlLoading' and count(parameter)=2 and parameter[1][@type='android.webkit.WebView'] and parameter[2][@type='android.net.Uri']]"
		[Register ("shouldOverrideUrlLoading", "(Landroid/webkit/WebView;Landroid/net/Uri;)Z", "GetShouldOverrideUrlLoading_Landroid_webkit_WebView_Landroid_net_Uri_Handler")]
		public virtual unsafe bool ShouldOverrideUrlLoading (global::Android.Webkit.WebView? view, global::Android.Net.Uri? uri)
		{
			// This overload takes an android.net.Uri. That makes it distinct from the platform
			// WebViewClient overloads that take a String or a WebResourceRequest, so overriding
			// one of those does not change this method.
			try {
				const string __id = "shouldOverrideUrlLoading.(Landroid/webkit/WebView;Landroid/net/Uri;)Z";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				__args [1] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				// The boolean is the Java method's return value. Both arguments are kept alive
				// until the call has returned, because Java received only their raw handles.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (view);
				global::System.GC.KeepAlive (uri);
			}
		}

	}
}
