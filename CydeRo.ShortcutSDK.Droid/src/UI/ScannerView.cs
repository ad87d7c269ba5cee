/*
 * Wraps a Java scanner view so C# code can create it for an Activity, optionally with a Location,
 * start and stop scanning, and handle its recognition, info, error and pause/continue callbacks.
 * Each Java method has a public virtual wrapper that calls into Java through the shared static
 * _members lookup. Each also has a static n_ entry point, with a delegate cached on first use,
 * that Java calls on a managed subclass and that routes back into the virtual wrapper, so C#
 * overrides run. A constructor must set Handle before any wrapper is called, because every call
 * targets this object's Java instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.UI
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/ui/ScannerView", DoNotGenerateAcw=true)]
	public class ScannerView : global::Com.Fenlaria.Reader.Livescanner.UI.ShortcutSearchView, global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/field[@name='TAG']"
		[Register ("TAG")]
		public const string Tag = (string) "livescanner.ScannerView";

		/// <summary>
		/// Per-type lookup for the Java class and its managed type; every constructor and wrapper
		/// below resolves its Java method through it, keyed by its __id string.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/ui/ScannerView", typeof (ScannerView));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same lookup as every call in this
		/// class.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this type's lookup makes the base machinery use this Java class rather than
		/// the parent's when resolving members.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType this marks where the binding stops, so the runtime can tell
		/// whether an instance is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// When GetType() differs from this type, the instance is a managed subclass, and calls
		/// through _members dispatch to this Java class non-virtually.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists, such as one handed to a
		/// callback; transfer tells whether this wrapper takes over the passed reference.
		/// </summary>
		protected ScannerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/constructor[@name='ScannerView' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register (".ctor", "(Landroid/app/Activity;)V", "")]
		public unsafe ScannerView (global::Android.App.Activity holdingActivity) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor: one Activity argument, void return.
			const string __id = "(Landroid/app/Activity;)V";

			// Handle is already set when the runtime is building this managed peer for an existing
			// Java object, so the Java constructor must not run a second time.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The argument buffer lives on the stack only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null activity is sent to Java as null.
				__args [0] = new JniArgumentValue (holdingActivity == null ? IntPtr.Zero : holdingActivity.Handle);
				// GetType() instead of the binding type lets a managed subclass get an instance of
				// its own generated Java class, which is what routes Java callbacks to its
				// overrides.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// The wrapper takes over the local reference returned by StartCreateInstance, so
				// that reference is not left to leak at the end of the JNI frame.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same arguments after the handle is bound, so the
				// Java object is already tied to this wrapper when the Java constructor finishes.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the Activity wrapper reachable until the JNI calls that read its handle
				// have returned, so it is not finalized mid-call.
				GC.KeepAlive (holdingActivity);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/constructor[@name='ScannerView' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='android.location.Location']]"
		[Register (".ctor", "(Landroid/app/Activity;Landroid/location/Location;)V", "")]
		public unsafe ScannerView (global::Android.App.Activity holdingActivity, global::Android.Locations.Location location) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same steps as the one-argument constructor, with the JNI signature for an Activity
			// followed by a Location.
			const string __id = "(Landroid/app/Activity;Landroid/location/Location;)V";

			// As above, an existing handle means the Java object exists and must not be created
			// again.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (holdingActivity == null ? IntPtr.Zero : holdingActivity.Handle);
				// A null location is sent to Java as null, the same as a null activity.
				__args [1] = new JniArgumentValue (location == null ? IntPtr.Zero : location.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Both argument wrappers stay reachable until construction has finished.
				GC.KeepAlive (holdingActivity);
				GC.KeepAlive (location);
			}
		}

		/// <summary>
		/// Cached delegate for the Java callback; built on the first request and reused afterwards.
		/// </summary>
		static Delegate cb_onContinueRendaliaRecognition_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute below; the runtime calls it when binding a managed
		/// subclass to Java, so Java's onContinueRendaliaRecognition lands in the n_ method.
		/// </summary>
		static Delegate GetOnContinueRendaliaRecognition_Ljava_lang_String_Handler ()
		{
			if (cb_onContinueRendaliaRecognition_Ljava_lang_String_ == null)
				cb_onContinueRendaliaRecognition_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnContinueRendaliaRecognition_Ljava_lang_String_);
			return cb_onContinueRendaliaRecognition_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java: looks up the managed peer for the Java object, converts the Java
		/// string and calls the virtual method, so an override runs.
		/// </summary>
		static void n_OnContinueRendaliaRecognition_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string reference belongs to the calling JNI frame, so it is only read here
			// and not released.
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.OnContinueRendaliaRecognition (message);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/method[@name='onContinueRendaliaRecognition' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onContinueRendaliaRecognition", "(Ljava/lang/String;)V", "GetOnContinueRendaliaRecognition_Ljava_lang_String_Handler")]
		public virtual unsafe void OnContinueRendaliaRecognition (string message)
		{
			// Method lookup key: the Java method name and its JNI signature joined by a dot.
			const string __id = "onContinueRendaliaRecognition.(Ljava/lang/String;)V";
			// Creates a Java string local reference, which the finally block deletes even if the
			// Java method throws.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_message);
				// When this object is a managed subclass, Java.Interop makes this call non-virtual
				// on the Java class, so calling base.OnContinueRendaliaRecognition from an
				// override reaches Java and does not loop back into the override.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Local references are limited per JNI frame, so each call frees its own instead
				// of letting repeated calls pile them up.
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		/// <summary>
		/// Cached delegate for Java's onError, built once by the getter below.
		/// </summary>
		static Delegate cb_onError_Ljava_lang_Exception_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named in the Register attribute for onError, used when a managed subclass
		/// is bound to Java.
		/// </summary>
		static Delegate GetOnError_Ljava_lang_Exception_Handler ()
		{
			if (cb_onError_Ljava_lang_Exception_ == null)
				cb_onError_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Ljava_lang_Exception_);
			return cb_onError_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Java calls this on a managed subclass; the exception is wrapped and handed to OnError as
		/// a value, not thrown.
		/// </summary>
		static void n_OnError_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gets the managed wrapper for the Java exception without taking over the caller's
			// reference.
			global::Java.Lang.Exception e = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.OnError (e);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler")]
		public virtual unsafe void OnError (global::Java.Lang.Exception e)
		{
			const string __id = "onError.(Ljava/lang/Exception;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The exception is passed to Java as an argument; null becomes a Java null.
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : e.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the exception wrapper reachable until the Java call that reads its handle
				// returns.
				GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Cached delegate for the not-recognized callback, built once by the getter below.
		/// </summary>
		static Delegate cb_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
#pragma warning disable 0169
		static Delegate GetOnImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler ()
		{
			if (cb_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ == null)
				cb_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_);
			return cb_onImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		}

		/// <summary>
		/// Maps the Java view and the KEvent to their managed wrappers, then calls the virtual
		/// method.
		/// </summary>
		static void n_OnImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent e = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.OnImageNotRecognized (e);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/method[@name='onImageNotRecognized' and count(parameter)=1 and parameter[1][@type='com.fenlaria.reader.livescanner.sdk.KEvent']]"
		[Register ("onImageNotRecognized", "(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V", "GetOnImageNotRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler")]
		public virtual unsafe void OnImageNotRecognized (global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent e)
		{
			const string __id = "onImageNotRecognized.(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null event is sent to Java as null.
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : e.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the event wrapper alive through the Java call.
				GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Cached delegate for the recognized callback, built on first request.
		/// </summary>
		static Delegate cb_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
#pragma warning disable 0169
		static Delegate GetOnImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler ()
		{
			if (cb_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ == null)
				cb_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_);
			return cb_onImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_;
		}

		/// <summary>
		/// Same routing as the not-recognized case: Java object to managed peer, event to its
		/// wrapper, then the virtual call.
		/// </summary>
		static void n_OnImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent e = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.OnImageRecognized (e);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/method[@name='onImageRecognized' and count(parameter)=1 and parameter[1][@type='com.fenlaria.reader.livescanner.sdk.KEvent']]"
		[Register ("onImageRecognized", "(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V", "GetOnImageRecognized_Lcom_fenlaria_reader_livescanner_sdk_KEvent_Handler")]
		public virtual unsafe void OnImageRecognized (global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent e)
		{
			const string __id = "onImageRecognized.(Lcom/fenlaria/reader/livescanner/sdk/KEvent;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The event handle is the only argument; null becomes a Java null.
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : e.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Cached delegate for the info callback.
		/// </summary>
		static Delegate cb_onInfo_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnInfo_Ljava_lang_String_Handler ()
		{
			if (cb_onInfo_Ljava_lang_String_ == null)
				cb_onInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInfo_Ljava_lang_String_);
			return cb_onInfo_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java message into a C# string before handing it to the virtual OnInfo.
		/// </summary>
		static void n_OnInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.OnInfo (message);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/method[@name='onInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onInfo", "(Ljava/lang/String;)V", "GetOnInfo_Ljava_lang_String_Handler")]
		public virtual unsafe void OnInfo (string message)
		{
			const string __id = "onInfo.(Ljava/lang/String;)V";
			// The C# message becomes a Java string local reference that is deleted in the finally
			// block.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_message);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		/// <summary>
		/// Cached delegate for the pause callback, the counterpart of the continue callback above.
		/// </summary>
		static Delegate cb_onPauseRendaliaRecognition_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnPauseRendaliaRecognition_Ljava_lang_String_Handler ()
		{
			if (cb_onPauseRendaliaRecognition_Ljava_lang_String_ == null)
				cb_onPauseRendaliaRecognition_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPauseRendaliaRecognition_Ljava_lang_String_);
			return cb_onPauseRendaliaRecognition_Ljava_lang_String_;
		}

		/// <summary>
		/// Routes Java's pause call to the managed peer with the converted message.
		/// </summary>
		static void n_OnPauseRendaliaRecognition_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.OnPauseRendaliaRecognition (message);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/method[@name='onPauseRendaliaRecognition' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onPauseRendaliaRecognition", "(Ljava/lang/String;)V", "GetOnPauseRendaliaRecognition_Ljava_lang_String_Handler")]
		public virtual unsafe void OnPauseRendaliaRecognition (string message)
		{
			const string __id = "onPauseRendaliaRecognition.(Ljava/lang/String;)V";
			// As with the continue call, the message's local reference is freed after the Java
			// call.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_message);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		/// <summary>
		/// Cached delegate for startScanner, which takes no arguments, hence the two-parameter
		/// native signature.
		/// </summary>
		static Delegate cb_startScanner;
#pragma warning disable 0169
		static Delegate GetStartScannerHandler ()
		{
			if (cb_startScanner == null)
				cb_startScanner = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartScanner);
			return cb_startScanner;
		}

		/// <summary>
		/// Entry point from Java with only the environment and this object; calls the virtual
		/// StartScanner.
		/// </summary>
		static void n_StartScanner (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartScanner ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/method[@name='startScanner' and count(parameter)=0]"
		[Register ("startScanner", "()V", "GetStartScannerHandler")]
		public virtual unsafe void StartScanner ()
		{
			const string __id = "startScanner.()V";
			// No parameters, so no argument buffer is passed.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cached delegate for stopScanner, built on first request.
		/// </summary>
		static Delegate cb_stopScanner;
#pragma warning disable 0169
		static Delegate GetStopScannerHandler ()
		{
			if (cb_stopScanner == null)
				cb_stopScanner = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopScanner);
			return cb_stopScanner;
		}

		/// <summary>
		/// Routes Java's stopScanner call on a managed subclass to the virtual StopScanner.
		/// </summary>
		static void n_StopScanner (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.UI.ScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopScanner ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.ui']/class[@name='ScannerView']/method[@name='stopScanner' and count(parameter)=0]"
		[Register ("stopScanner", "()V", "GetStopScannerHandler")]
		public virtual unsafe void StopScanner ()
		{
			const string __id = "stopScanner.()V";
			// Calls Java's stopScanner with no arguments through the shared lookup.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

	}
}
