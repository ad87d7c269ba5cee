/*
 * Exposes a Java Handler subclass from the livescanner SDK to managed code: each property reads or
 * writes one Java field, found by its name and JNI type descriptor, and each public virtual method
 * passes its argument on to the Java method of the same name. All field and method lookups go
 * through the shared static _members table, which is keyed by the Java class path. Calls also run
 * the other way: Java can call the six reply, pause and continue methods on a managed subclass
 * through the n_ static methods. The Get...Handler methods create the delegates for those n_
 * methods once and cache them in the cb_ fields. The only constructor wraps a Java object that
 * already exists, through its handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk']/class[@name='QueryHandler']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/QueryHandler", DoNotGenerateAcw=true)]
	public class QueryHandler : global::Android.OS.Handler {
		/// <summary>
		/// Looks up the fields and methods of the Java class
		/// com/fenlaria/reader/livescanner/sdk/QueryHandler and maps that class to this managed
		/// type. Every accessor below depends on this class path, so a path that does not match the
		/// Java class makes each lookup fail at run time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/QueryHandler", typeof (global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler));

		/// <summary>
		/// Reads the Java static String field TAG on every access; the managed side caches no
		/// value.
		/// </summary>
		[Register ("TAG")]
		protected static string Tag {
			get {
				// GetObjectValue returns a new local reference, and TransferLocalRef lets
				// GetString convert it and then release it, so repeated reads do not pile up local
				// references.
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each object-typed field property uses the same key: the Java field name, a dot, then its
		/// JNI descriptor, which must match the Java declaration exactly or the lookup fails.
		/// </summary>
		[Register ("accelerationListener")]
		protected global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener AccelerationListener {
			get {
				// GetObject takes ownership of the returned local reference and yields the managed
				// wrapper for that Java object, or null when the Java field holds null.
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener> (_members.InstanceFields.GetObjectValue ("accelerationListener.Lcom/fenlaria/reader/livescanner/sensors/AccelerationListener;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Makes a local reference for the value, stores it in the Java field, and deletes
				// the local reference in finally, so it is freed even if SetValue throws; the Java
				// field keeps its own reference to the object.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("accelerationListener.Lcom/fenlaria/reader/livescanner/sensors/AccelerationListener;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same read and write pattern as AccelerationListener, applied to the Java kInfo field of
		/// type KInfo.
		/// </summary>
		[Register ("kInfo")]
		protected global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo KInfo {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo> (_members.InstanceFields.GetObjectValue ("kInfo.Lcom/fenlaria/reader/livescanner/sdk/KInfo;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("kInfo.Lcom/fenlaria/reader/livescanner/sdk/KInfo;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same pattern for the rendaliaRecognizer field; note that the descriptor uses the
		/// recognizers subpackage path, not sdk.
		/// </summary>
		[Register ("rendaliaRecognizer")]
		protected global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer RendaliaRecognizer {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer> (_members.InstanceFields.GetObjectValue ("rendaliaRecognizer.Lcom/fenlaria/reader/livescanner/sdk/recognizers/RendaliaRecognizer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("rendaliaRecognizer.Lcom/fenlaria/reader/livescanner/sdk/recognizers/RendaliaRecognizer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Each read returns a wrapper for whichever android.os.Message the Java side most recently
		/// stored in this field.
		/// </summary>
		[Register ("message")]
		protected global::Android.OS.Message Message {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.OS.Message> (_members.InstanceFields.GetObjectValue ("message.Landroid/os/Message;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("message.Landroid/os/Message;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The descriptor names android/content/SharedPreferences, while the property type is the
		/// managed interface ISharedPreferences; GetObject returns the interface wrapper over the
		/// same Java object.
		/// </summary>
		[Register ("preferences")]
		protected global::Android.Content.ISharedPreferences Preferences {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (_members.InstanceFields.GetObjectValue ("preferences.Landroid/content/SharedPreferences;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("preferences.Landroid/content/SharedPreferences;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Primitive boolean fields use the descriptor Z and are read and written by value, so no
		/// local references are created or freed here.
		/// </summary>
		[Register ("running")]
		protected bool Running {
			get {
				bool __ret = _members.InstanceFields.GetBooleanValue ("running.Z", this);
				return __ret;
			}
			set {
				_members.InstanceFields.SetValue ("running.Z", this, value);
			}
		}

		/// <summary>
		/// Holds a ScanHandler, the same Java type that QueryThread takes in its constructor.
		/// </summary>
		[Register ("scanHandler")]
		protected global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler ScanHandler {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler> (_members.InstanceFields.GetObjectValue ("scanHandler.Lcom/fenlaria/reader/livescanner/sdk/ScanHandler;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("scanHandler.Lcom/fenlaria/reader/livescanner/sdk/ScanHandler;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Unlike the other fields, Waiting is public, so code outside subclasses can read or set
		/// the Java waiting flag; each access goes straight to the Java field, with no managed
		/// locking.
		/// </summary>
		[Register ("waiting")]
		public bool Waiting {
			get {
				bool __ret = _members.InstanceFields.GetBooleanValue ("waiting.Z", this);
				return __ret;
			}
			set {
				_members.InstanceFields.SetValue ("waiting.Z", this, value);
			}
		}

		/// <summary>
		/// Same pattern for the zXingRecognizer field; the key keeps the Java field name's leading
		/// lowercase z.
		/// </summary>
		[Register ("zXingRecognizer")]
		protected global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.ZXingRecognizer ZXingRecognizer {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.ZXingRecognizer> (_members.InstanceFields.GetObjectValue ("zXingRecognizer.Lcom/fenlaria/reader/livescanner/sdk/recognizers/ZXingRecognizer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("zXingRecognizer.Lcom/fenlaria/reader/livescanner/sdk/recognizers/ZXingRecognizer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegates for the six Java-to-managed callbacks; each one starts as null and is
		/// filled the first time its Get...Handler method is called.
		/// </summary>
		static Delegate cb_continueRendaliaRecognition_Ljava_lang_String_;
		static Delegate cb_pauseRendaliaRecognition_Ljava_lang_String_;
		static Delegate cb_replyWithError_Ljava_lang_Exception_;
		static Delegate cb_replyWithInfo_Ljava_lang_String_;
		static Delegate cb_replyWithRecognitionFailed_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		static Delegate cb_replyWithRecognitionSucceeded_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		/// <summary>
		/// Raw JNI handle of the Java class, read from the same _members table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own _members makes the base Java.Lang.Object code resolve members
		/// against QueryHandler's Java class rather than android.os.Handler.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this names the Java class and managed type that the runtime
		/// compares with an instance's actual type when it decides how to dispatch a call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java QueryHandler; transfer says whether the
		/// new wrapper takes ownership of javaReference.
		/// </summary>
		protected QueryHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Its name is the third argument of the Register attribute on ContinueRendaliaRecognition.
		/// The runtime looks it up when a managed subclass overrides that method, and every later
		/// call returns the same cached delegate.
		/// </summary>
		static Delegate GetContinueRendaliaRecognition_Ljava_lang_String_Handler ()
		{
			if (cb_continueRendaliaRecognition_Ljava_lang_String_ == null)
				cb_continueRendaliaRecognition_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ContinueRendaliaRecognition_Ljava_lang_String_);
			return cb_continueRendaliaRecognition_Ljava_lang_String_;
		}

		/// <summary>
		/// Java enters here when continueRendaliaRecognition runs on a managed subclass. It finds
		/// the managed peer, converts the string, and calls the virtual method so that the override
		/// runs.
		/// </summary>
		static void n_ContinueRendaliaRecognition_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_info)
		{
			// DoNotTransfer is used because both incoming handles belong to the JNI caller and
			// must not be freed here.
			global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string info = JNIEnv.GetString (native_info, JniHandleOwnership.DoNotTransfer);
			__this.ContinueRendaliaRecognition (info);
		}

		[Register ("continueRendaliaRecognition", "(Ljava/lang/String;)V", "GetContinueRendaliaRecognition_Ljava_lang_String_Handler")]
		public virtual unsafe void ContinueRendaliaRecognition (string info)
		{
			// NewString creates a Java string local reference from info; the finally block
			// releases it whether the Java call returns or throws.
			IntPtr native_info = JNIEnv.NewString (info);
			try {
				// stackalloc keeps the one-slot argument array on the stack, so no heap allocation
				// or pinning is needed for the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_info);
				// For a managed subclass this call is dispatched non-virtually, so
				// base.ContinueRendaliaRecognition from an override reaches Java instead of
				// recursing back here.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("continueRendaliaRecognition.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_info);
			}
		}

		/// <summary>
		/// Same lazy, cached delegate creation as the continue handler, here for the pause
		/// callback.
		/// </summary>
		static Delegate GetPauseRendaliaRecognition_Ljava_lang_String_Handler ()
		{
			if (cb_pauseRendaliaRecognition_Ljava_lang_String_ == null)
				cb_pauseRendaliaRecognition_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PauseRendaliaRecognition_Ljava_lang_String_);
			return cb_pauseRendaliaRecognition_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for pauseRendaliaRecognition; it converts the Java string and then
		/// calls the virtual PauseRendaliaRecognition.
		/// </summary>
		static void n_PauseRendaliaRecognition_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_info)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string info = JNIEnv.GetString (native_info, JniHandleOwnership.DoNotTransfer);
			__this.PauseRendaliaRecognition (info);
		}

		[Register ("pauseRendaliaRecognition", "(Ljava/lang/String;)V", "GetPauseRendaliaRecognition_Ljava_lang_String_Handler")]
		public virtual unsafe void PauseRendaliaRecognition (string info)
		{
			// Marshals like ContinueRendaliaRecognition: a temporary Java string is passed as the
			// single argument and deleted afterwards.
			IntPtr native_info = JNIEnv.NewString (info);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_info);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("pauseRendaliaRecognition.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_info);
			}
		}

		static Delegate GetReplyWithError_Ljava_lang_Exception_Handler ()
		{
			if (cb_replyWithError_Ljava_lang_Exception_ == null)
				cb_replyWithError_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReplyWithError_Ljava_lang_Exception_);
			return cb_replyWithError_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Wraps the incoming Java exception as Java.Lang.Exception without taking ownership of its
		/// handle, then calls the virtual ReplyWithError.
		/// </summary>
		static void n_ReplyWithError_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Exception e = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.ReplyWithError (e);
		}

		[Register ("replyWithError", "(Ljava/lang/Exception;)V", "GetReplyWithError_Ljava_lang_Exception_Handler")]
		public virtual unsafe void ReplyWithError (global::Java.Lang.Exception e)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null exception is sent as IntPtr.Zero, which Java sees as null; otherwise the
				// wrapper's existing handle is passed, so no new reference has to be freed.
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) e).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("replyWithError.(Ljava/lang/Exception;)V", this, __args);
			} finally {
				// KeepAlive keeps e reachable until the Java call has finished, so its handle
				// cannot be released while Java is still using it.
				global::System.GC.KeepAlive (e);
			}
		}

		static Delegate GetReplyWithInfo_Ljava_lang_String_Handler ()
		{
			if (cb_replyWithInfo_Ljava_lang_String_ == null)
				cb_replyWithInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReplyWithInfo_Ljava_lang_String_);
			return cb_replyWithInfo_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for replyWithInfo, with the same string conversion as the pause
		/// and continue entries.
		/// </summary>
		static void n_ReplyWithInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_info)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string info = JNIEnv.GetString (native_info, JniHandleOwnership.DoNotTransfer);
			__this.ReplyWithInfo (info);
		}

		[Register ("replyWithInfo", "(Ljava/lang/String;)V", "GetReplyWithInfo_Ljava_lang_String_Handler")]
		public virtual unsafe void ReplyWithInfo (string info)
		{
			// The info string takes the same temporary local reference path as the other
			// string-taking methods.
			IntPtr native_info = JNIEnv.NewString (info);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_info);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("replyWithInfo.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_info);
			}
		}

		static Delegate GetReplyWithRecognitionFailed_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler ()
		{
			if (cb_replyWithRecognitionFailed_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ == null)
				cb_replyWithRecognitionFailed_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReplyWithRecognitionFailed_Lcom_fenlaria_reader_livescanner_sdk_KEvent_);
			return cb_replyWithRecognitionFailed_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		}

		/// <summary>
		/// Both recognition replies receive a KEvent; its handle is wrapped without an ownership
		/// transfer and passed on to the virtual method.
		/// </summary>
		static void n_ReplyWithRecognitionFailed_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent e = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.ReplyWithRecognitionFailed (e);
		}

		[Register ("replyWithRecognitionFailed", "(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V", "GetReplyWithRecognitionFailed_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler")]
		public virtual unsafe void ReplyWithRecognitionFailed (global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent e)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object reads the wrapper's Handle; a null KEvent becomes a
				// Java null argument.
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("replyWithRecognitionFailed.(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V", this, __args);
			} finally {
				// Keeps e reachable until Java has returned, for the same reason as in
				// ReplyWithError.
				global::System.GC.KeepAlive (e);
			}
		}

		static Delegate GetReplyWithRecognitionSucceeded_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler ()
		{
			if (cb_replyWithRecognitionSucceeded_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ == null)
				cb_replyWithRecognitionSucceeded_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReplyWithRecognitionSucceeded_Lcom_fenlaria_reader_livescanner_sdk_KEvent_);
			return cb_replyWithRecognitionSucceeded_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		}

		static void n_ReplyWithRecognitionSucceeded_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent e = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.ReplyWithRecognitionSucceeded (e);
		}

		[Register ("replyWithRecognitionSucceeded", "(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V", "GetReplyWithRecognitionSucceeded_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler")]
		public virtual unsafe void ReplyWithRecognitionSucceeded (global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent e)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// Differs from ReplyWithRecognitionFailed only in which Java method it invokes;
				// both pass the KEvent handle the same way.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("replyWithRecognitionSucceeded.(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (e);
			}
		}

	}
}
