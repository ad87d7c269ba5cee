/*
 * Lets .NET code call a Java object of type KEventListener through the IKEventListener interface,
 * and routes calls made on the Java side back to a managed listener. On construction, the handle
 * is checked against the Java type, and a global reference to the object's runtime class is kept
 * in class_ref. Each outgoing method looks up and caches its Java method ID on class_ref the first
 * time it runs, marshals its single argument into a JValue, and calls the Java method. Each static
 * n_ method works the other way: it resolves native__this to a managed IKEventListener, converts
 * the argument, and calls the interface method. The static getters ending in Handler wrap those n_
 * methods in delegates and cache them.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Fenlaria.Reader.Livescanner.Sdk {
	/// <summary>
	/// DoNotGenerateAcw=true means no Java callable wrapper is produced for this class; it only
	/// wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/KEventListener", DoNotGenerateAcw=true)]
	internal class IKEventListenerInvoker : global::Java.Lang.Object, IKEventListener {
		/// <summary>
		/// Describes the Java type for the interop runtime. It is static and shared by all
		/// instances, and java_class_ref is read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/KEventListener", typeof (IKEventListenerInvoker));

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the object's concrete runtime class, taken in the constructor, rather than the
		/// KEventListener type itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A global reference owned by this instance. The constructor creates it, and Dispose
		/// deletes it and sets it to IntPtr.Zero so a second Dispose skips the delete.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for handle; transfer decides who owns the JNI reference
		/// afterwards.
		/// </summary>
		public static global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, before the handle is wrapped. An object that is
		/// not an instance of the Java type throws InvalidCastException, and the message names its
		/// actual class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.fenlaria.reader.livescanner.sdk.KEventListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global reference is released before base.Dispose runs, so no further method-ID
			// lookups can use it.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IKEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. It is copied into a global one so it stays
			// valid after this call, and the local one is then deleted. Method IDs are looked up
			// on this runtime class.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The static field caches the delegate for calls coming from Java and stays null until the
		/// getter first runs. The id_ field below it caches the Java method ID per instance, with
		/// IntPtr.Zero meaning it has not been looked up yet. The other five methods pair their
		/// fields the same way.
		/// </summary>
		static Delegate cb_onContinueRendaliaRecognition_Ljava_lang_String_;
		IntPtr id_onContinueRendaliaRecognition_Ljava_lang_String_;
		static Delegate GetOnContinueRendaliaRecognition_Ljava_lang_String_Handler ()
		{
			// Created on the first request and kept in the static field for later requests.
			if (cb_onContinueRendaliaRecognition_Ljava_lang_String_ == null)
				cb_onContinueRendaliaRecognition_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnContinueRendaliaRecognition_Ljava_lang_String_);
			return cb_onContinueRendaliaRecognition_Ljava_lang_String_;
		}

		static void n_OnContinueRendaliaRecognition_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the listener without taking ownership of native__this, so the Java caller
			// keeps its reference. The ! only silences the nullable warning and has no effect at
			// run time.
			global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java string is copied into a .NET string; its nullable type lets null pass
			// through to the listener.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnContinueRendaliaRecognition (p0);
		}

		public unsafe void OnContinueRendaliaRecognition (string? p0)
		{
			// Looked up by name and JNI signature on the first call only. A signature that does
			// not match the Java method would make this lookup fail.
			if (id_onContinueRendaliaRecognition_Ljava_lang_String_ == IntPtr.Zero)
				id_onContinueRendaliaRecognition_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onContinueRendaliaRecognition", "(Ljava/lang/String;)V");
			// NewString creates a Java string with a new local reference. That reference is the
			// single argument, passed in a one-element JValue array on the stack.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_onContinueRendaliaRecognition_Ljava_lang_String_, __args);
			// The local reference is deleted once CallVoidMethod returns. Without this, repeated
			// calls would keep adding local references.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onError_Ljava_lang_Exception_;
		IntPtr id_onError_Ljava_lang_Exception_;
		static Delegate GetOnError_Ljava_lang_Exception_Handler ()
		{
			if (cb_onError_Ljava_lang_Exception_ == null)
				cb_onError_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Ljava_lang_Exception_);
			return cb_onError_Ljava_lang_Exception_;
		}

		static void n_OnError_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The exception is resolved without taking ownership. The ! does not change the value,
			// so a null Java exception reaches OnError as null.
			global::Java.Lang.Exception? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0!);
		}

		public unsafe void OnError (global::Java.Lang.Exception? p0)
		{
			if (id_onError_Ljava_lang_Exception_ == IntPtr.Zero)
				id_onError_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/Exception;)V");
			JValue* __args = stackalloc JValue [1];
			// Object arguments pass their existing Handle, or IntPtr.Zero for null. Unlike the
			// string methods, no local reference is created here, so none is deleted afterwards.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onError_Ljava_lang_Exception_, __args);
		}

		static Delegate cb_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		IntPtr id_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		static Delegate GetOnImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler ()
		{
			if (cb_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ == null)
				cb_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_);
			return cb_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		}

		static void n_OnImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same path as n_OnError: the KEvent is resolved without taking ownership, and a null
			// one is forwarded as null.
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent? p0 = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnImageNotRecognized (p0!);
		}

		public unsafe void OnImageNotRecognized (global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent? p0)
		{
			if (id_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ == IntPtr.Zero)
				id_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ = JNIEnv.GetMethodID (class_ref, "onImageNotRecognized", "(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V");
			JValue* __args = stackalloc JValue [1];
			// Passes the KEvent's existing Handle, or IntPtr.Zero for null, so no reference has to
			// be released afterwards.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_, __args);
		}

		static Delegate cb_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		IntPtr id_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		static Delegate GetOnImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler ()
		{
			if (cb_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ == null)
				cb_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_);
			return cb_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		}

		static void n_OnImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same path as n_OnImageNotRecognized, but forwarded to OnImageRecognized.
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent? p0 = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnImageRecognized (p0!);
		}

		public unsafe void OnImageRecognized (global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent? p0)
		{
			if (id_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ == IntPtr.Zero)
				id_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ = JNIEnv.GetMethodID (class_ref, "onImageRecognized", "(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V");
			JValue* __args = stackalloc JValue [1];
			// Same marshalling as OnImageNotRecognized; only the cached method ID and the Java
			// method name differ.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_, __args);
		}

		static Delegate cb_onInfo_Ljava_lang_String_;
		IntPtr id_onInfo_Ljava_lang_String_;
		static Delegate GetOnInfo_Ljava_lang_String_Handler ()
		{
			if (cb_onInfo_Ljava_lang_String_ == null)
				cb_onInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnInfo_Ljava_lang_String_);
			return cb_onInfo_Ljava_lang_String_;
		}

		static void n_OnInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same string conversion as n_OnContinueRendaliaRecognition; the result is forwarded
			// to OnInfo.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnInfo (p0);
		}

		public unsafe void OnInfo (string? p0)
		{
			if (id_onInfo_Ljava_lang_String_ == IntPtr.Zero)
				id_onInfo_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onInfo", "(Ljava/lang/String;)V");
			// The new local string reference is deleted after the call, the same as in
			// OnContinueRendaliaRecognition.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_onInfo_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onPauseRendaliaRecognition_Ljava_lang_String_;
		IntPtr id_onPauseRendaliaRecognition_Ljava_lang_String_;
		static Delegate GetOnPauseRendaliaRecognition_Ljava_lang_String_Handler ()
		{
			if (cb_onPauseRendaliaRecognition_Ljava_lang_String_ == null)
				cb_onPauseRendaliaRecognition_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPauseRendaliaRecognition_Ljava_lang_String_);
			return cb_onPauseRendaliaRecognition_Ljava_lang_String_;
		}

		static void n_OnPauseRendaliaRecognition_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same string path as n_OnInfo, but dispatched to OnPauseRendaliaRecognition.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnPauseRendaliaRecognition (p0);
		}

		public unsafe void OnPauseRendaliaRecognition (string? p0)
		{
			if (id_onPauseRendaliaRecognition_Ljava_lang_String_ == IntPtr.Zero)
				id_onPauseRendaliaRecognition_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onPauseRendaliaRecognition", "(Ljava/lang/String;)V");
			// As in the other string methods, the Java string made here is released only after
			// CallVoidMethod returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_onPauseRendaliaRecognition_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
