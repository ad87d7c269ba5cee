/*
 * Exposes the Java recognizer types to C# over JNI. IRecognizerInvoker wraps any Java object that
 * implements the Recognizer interface, while RendaliaRecognizer and ZXingRecognizer wrap concrete
 * Java classes. In the managed-to-Java direction, a method copies each byte array into a new Java
 * array, invokes the Java method, then copies the array back so Java-side edits reach the caller.
 * In the Java-to-managed direction, static n_ callbacks let Java reach overrides in managed
 * subclasses; their delegates are created lazily and named in the Register attributes. A static
 * _members field per class holds that class's JNI type and cached method lookups for all its
 * instances.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers {
	/// <summary>
	/// Maps the invoker to the Java Recognizer interface, so the runtime can surface a Java
	/// reference of that type as IRecognizer; DoNotGenerateAcw means no Java wrapper class is
	/// emitted for it, because the Java type already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/recognizers/Recognizer", DoNotGenerateAcw=true)]
	internal class IRecognizerInvoker : global::Java.Lang.Object, IRecognizer {

		/// <summary>
		/// Shared by all invoker instances; it resolves the interface type itself, not the runtime
		/// class of any wrapped object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/recognizers/Recognizer", typeof (IRecognizerInvoker));

		/// <summary>
		/// Handle of the interface class; Validate uses it in a type check, and that check must
		/// work before any instance field exists.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance runtime class rather than the interface, so threshold checks
		/// compare against the class of the object actually wrapped.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class, set in the constructor and
		/// released in Dispose; Recognize also resolves its method ID against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for a Java handle, reusing an existing wrapper where the
		/// runtime already has one; transfer says who releases the handle.
		/// </summary>
		public static IRecognizer GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRecognizer> (handle, transfer);
		}

		/// <summary>
		/// Static because it runs inside the base-constructor call, before this instance has a
		/// handle; a mismatched reference throws instead of producing a wrapper whose calls would
		/// fail later.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The message names the real Java class of the handle next to the expected interface
			// name, to make a wrong cast visible.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.fenlaria.reader.livescanner.sdk.recognizers.Recognizer"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference before the base dispose releases the object handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check plus the reset below make a second Dispose call a no-op, so the
			// global reference is never deleted twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate(handle) is evaluated first, so the base class only ever adopts handles that
		/// implement the interface.
		/// </summary>
		public IRecognizerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is only valid in the current JNI frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promoting it to a global reference lets class_ref outlive this call and be reused by
			// every later Recognize on this instance.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists; leaving it would
			// use a slot in the frame's local table.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached callback delegate, built on first request and then shared by every registration
		/// of this Java method.
		/// </summary>
		static Delegate cb_recognize_arrayBII;
		static Delegate GetRecognize_arrayBIIHandler ()
		{
			if (cb_recognize_arrayBII == null)
				cb_recognize_arrayBII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_Recognize_arrayBII);
			return cb_recognize_arrayBII;
		}

		/// <summary>
		/// Entry point when Java calls recognize on a managed implementation: it unwraps this,
		/// copies the Java array into a byte[], calls the managed method and returns a JNI handle.
		/// </summary>
		static IntPtr n_Recognize_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			// DoNotTransfer leaves ownership of native__this with the Java caller; the wrapper
			// must not release it.
			global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.IRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.IRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray produces a managed copy, so writes made by the managed method do not yet
			// reach Java.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The managed Search result is turned into a local reference, which is the form a JNI
			// native method returns to its Java caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Recognize (p0, p1, p2));
			// Copies any changes back into the caller's Java array, so in-place edits by the
			// managed implementation are seen by Java.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Method ID cache for recognize, filled on the first call; being per instance, it is
		/// looked up against this instance's class_ref.
		/// </summary>
		IntPtr id_recognize_arrayBII;
		/// <summary>
		/// Calls the Java recognize method on the wrapped object with the byte array and two ints,
		/// and wraps the returned Java Search object.
		/// </summary>
		public unsafe global::Com.Fenlaria.Reader.Livescanner.Search.Search Recognize (byte[] p0, int p1, int p2)
		{
			// The signature ([BII) means byte array, int, int, returning a Search object; it must
			// match the Java declaration or the lookup fails.
			if (id_recognize_arrayBII == IntPtr.Zero)
				id_recognize_arrayBII = JNIEnv.GetMethodID (class_ref, "recognize", "([BII)Lcom/fenlaria/reader/livescanner/search/Search;");
			// Creates a Java byte array holding a copy of p0; Java only sees this copy, never the
			// managed array.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// Argument slots follow the Java parameter order: for p1 640 and p2 480 they hold the
			// array handle, 640 and 480.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// TransferLocalRef makes the wrapper the owner of the local reference that
			// CallObjectMethod returns.
			global::Com.Fenlaria.Reader.Livescanner.Search.Search __ret = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (JNIEnv.CallObjectMethod (Handle, id_recognize_arrayBII, __args), JniHandleOwnership.TransferLocalRef)!;
			// Copies Java-side edits back into p0, then frees the temporary Java array's local
			// reference.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='RendaliaRecognizer']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/recognizers/RendaliaRecognizer", DoNotGenerateAcw=true)]
	public class RendaliaRecognizer : global::Java.Lang.Object, global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.IRecognizer {

		/// <summary>
		/// Per-class JNI members; the __id strings below use the form name.signature, for example
		/// getNoImgSent.()I, to find and cache Java methods on this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/recognizers/RendaliaRecognizer", typeof (RendaliaRecognizer));
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the class of this binding type; subclass instances compare against it to tell
		/// inherited Java methods from managed overrides.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping an existing Java object; it creates no new Java instance.
		/// </summary>
		protected RendaliaRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='RendaliaRecognizer']/constructor[@name='RendaliaRecognizer' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.location.Location']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/location/Location;)V", "")]
		public unsafe RendaliaRecognizer (global::Android.Content.Context context, global::Android.Locations.Location location) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI constructor signature: a Context and a Location, returning void.
			const string __id = "(Landroid/content/Context;Landroid/location/Location;)V";

			// A handle can already be set here when Java created the object first and is
			// activating its managed peer; creating a second Java object would then be wrong.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument is passed as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
				// Passing GetType() means a managed subclass gets an instance of its own
				// registered Java class rather than the base RendaliaRecognizer class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The new local reference is handed to this object, which from here on owns it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs only in this second step, after the handle is
				// attached, so callbacks it makes can find this managed peer.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps both wrappers reachable until the call returns; otherwise a collection
				// could release the handles placed in __args.
				GC.KeepAlive (context);
				GC.KeepAlive (location);
			}
		}

		/// <summary>
		/// The delegate named in the Register attribute of LastHistogramDistance, so Java can reach
		/// a managed override of the getter.
		/// </summary>
		static Delegate cb_getLastHistogramDistance;
		static Delegate GetGetLastHistogramDistanceHandler ()
		{
			if (cb_getLastHistogramDistance == null)
				cb_getLastHistogramDistance = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetLastHistogramDistance);
			return cb_getLastHistogramDistance;
		}

		/// <summary>
		/// Java-to-managed bridge for getLastHistogramDistance: unwraps this and returns the
		/// managed property's value unchanged.
		/// </summary>
		static float n_GetLastHistogramDistance (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LastHistogramDistance;
		}

		/// <summary>
		/// Virtual so a managed subclass can override it; calls from Java then reach that override
		/// through the handler above.
		/// </summary>
		public virtual unsafe float LastHistogramDistance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='RendaliaRecognizer']/method[@name='getLastHistogramDistance' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLastHistogramDistance", "()F", "GetGetLastHistogramDistanceHandler")]
			get {
				const string __id = "getLastHistogramDistance.()F";
				
				// Virtual dispatch with no arguments, which is why null is passed for the argument
				// array.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getNoImgSent;
		static Delegate GetGetNoImgSentHandler ()
		{
			if (cb_getNoImgSent == null)
				cb_getNoImgSent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNoImgSent);
			return cb_getNoImgSent;
		}

		static int n_GetNoImgSent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.NoImgSent;
		}

		/// <summary>
		/// Int counterpart of LastHistogramDistance, read from the Java getNoImgSent through the
		/// same path.
		/// </summary>
		public virtual unsafe int NoImgSent {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='RendaliaRecognizer']/method[@name='getNoImgSent' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getNoImgSent", "()I", "GetGetNoImgSentHandler")]
			get {
				const string __id = "getNoImgSent.()I";
				
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Callback delegate for compressImage, created once and shared thereafter.
		/// </summary>
		static Delegate cb_compressImage_arrayBII;
		static Delegate GetCompressImage_arrayBIIHandler ()
		{
			if (cb_compressImage_arrayBII == null)
				cb_compressImage_arrayBII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_CompressImage_arrayBII);
			return cb_compressImage_arrayBII;
		}

		/// <summary>
		/// Java-to-managed bridge for compressImage; unlike the Search-returning bridges it returns
		/// a new Java byte array.
		/// </summary>
		static IntPtr n_CompressImage_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_imageData, int resolutionX, int resolutionY)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] imageData = (byte[]) JNIEnv.GetArray (native_imageData, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// NewArray copies the managed result into a fresh Java array, whose reference is what
			// Java receives.
			IntPtr __ret = JNIEnv.NewArray (__this.CompressImage (imageData, resolutionX, resolutionY));
			// Writes the managed method made to imageData are copied back so they reach the Java
			// array.
			if (imageData != null)
				JNIEnv.CopyArray (imageData, native_imageData);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='RendaliaRecognizer']/method[@name='compressImage' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("compressImage", "([BII)[B", "GetCompressImage_arrayBIIHandler")]
		public virtual unsafe byte[] CompressImage (byte[] imageData, int resolutionX, int resolutionY)
		{
			// ([BII)[B means byte array, int, int, returning byte array.
			const string __id = "compressImage.([BII)[B";
			// Java works on this copy of imageData; the finally block copies it back.
			IntPtr native_imageData = JNIEnv.NewArray (imageData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_imageData);
				__args [1] = new JniArgumentValue (resolutionX);
				__args [2] = new JniArgumentValue (resolutionY);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetArray copies the returned Java array into a new managed byte[], and
				// TransferLocalRef lets it release the Java reference afterwards.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Runs even if the Java call throws, so the temporary array's local reference is
				// still released and imageData still reflects any Java-side changes.
				if (imageData != null) {
					JNIEnv.CopyArray (native_imageData, imageData);
					JNIEnv.DeleteLocalRef (native_imageData);
				}
				// Keeps imageData reachable until the copy-back has finished.
				GC.KeepAlive (imageData);
			}
		}

		static Delegate cb_recognize_arrayBII;
		static Delegate GetRecognize_arrayBIIHandler ()
		{
			if (cb_recognize_arrayBII == null)
				cb_recognize_arrayBII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_Recognize_arrayBII);
			return cb_recognize_arrayBII;
		}

		/// <summary>
		/// Java-to-managed bridge for recognize on this class, using the same copy-in, call,
		/// copy-back steps as the invoker's bridge.
		/// </summary>
		static IntPtr n_Recognize_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_image, int width, int height)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] image = (byte[]) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// A managed override's Search result is converted into a local reference for the Java
			// caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Recognize (image, width, height));
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='RendaliaRecognizer']/method[@name='recognize' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("recognize", "([BII)Lcom/fenlaria/reader/livescanner/search/Search;", "GetRecognize_arrayBIIHandler")]
		public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Search.Search Recognize (byte[] image, int width, int height)
		{
			const string __id = "recognize.([BII)Lcom/fenlaria/reader/livescanner/search/Search;";
			// width and height travel as plain ints; only the image bytes need a Java-side array.
			IntPtr native_image = JNIEnv.NewArray (image);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_image);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Java Search reference is wrapped, and the wrapper takes over its
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (image != null) {
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
				GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Callback delegate for sendForRecognition, created on first request.
		/// </summary>
		static Delegate cb_sendForRecognition_arrayB;
		static Delegate GetSendForRecognition_arrayBHandler ()
		{
			if (cb_sendForRecognition_arrayB == null)
				cb_sendForRecognition_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SendForRecognition_arrayB);
			return cb_sendForRecognition_arrayB;
		}

		/// <summary>
		/// Java-to-managed bridge for sendForRecognition, taking one byte array and returning a
		/// Search handle.
		/// </summary>
		static IntPtr n_SendForRecognition_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_image)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] image = (byte[]) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SendForRecognition (image));
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='RendaliaRecognizer']/method[@name='sendForRecognition' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("sendForRecognition", "([B)Lcom/fenlaria/reader/livescanner/search/Search;", "GetSendForRecognition_arrayBHandler")]
		public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Search.Search SendForRecognition (byte[] image)
		{
			// ([B) means a single byte-array argument, with a Search object returned.
			const string __id = "sendForRecognition.([B)Lcom/fenlaria/reader/livescanner/search/Search;";
			IntPtr native_image = JNIEnv.NewArray (image);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_image);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (image != null) {
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
				GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Callback delegate for shouldSendForRecognition, built lazily like the others.
		/// </summary>
		static Delegate cb_shouldSendForRecognition_arrayB;
		static Delegate GetShouldSendForRecognition_arrayBHandler ()
		{
			if (cb_shouldSendForRecognition_arrayB == null)
				cb_shouldSendForRecognition_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShouldSendForRecognition_arrayB);
			return cb_shouldSendForRecognition_arrayB;
		}

		/// <summary>
		/// Java-to-managed bridge returning a plain bool, so no result handle has to be created.
		/// </summary>
		static bool n_ShouldSendForRecognition_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_currentImage)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.RendaliaRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] currentImage = (byte[]) JNIEnv.GetArray (native_currentImage, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The result is read before copying back, so the copy-back works on whatever state the
			// managed method left in currentImage.
			bool __ret = __this.ShouldSendForRecognition (currentImage);
			if (currentImage != null)
				JNIEnv.CopyArray (currentImage, native_currentImage);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='RendaliaRecognizer']/method[@name='shouldSendForRecognition' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("shouldSendForRecognition", "([B)Z", "GetShouldSendForRecognition_arrayBHandler")]
		public virtual unsafe bool ShouldSendForRecognition (byte[] currentImage)
		{
			// ([B)Z means one byte array in and a Java boolean out.
			const string __id = "shouldSendForRecognition.([B)Z";
			IntPtr native_currentImage = JNIEnv.NewArray (currentImage);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_currentImage);
				// InvokeVirtualBooleanMethod returns the Java boolean as a C# bool.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The copy-back happens whatever the result; only the null case skips it, since no
				// array was passed.
				if (currentImage != null) {
					JNIEnv.CopyArray (native_currentImage, currentImage);
					JNIEnv.DeleteLocalRef (native_currentImage);
				}
				GC.KeepAlive (currentImage);
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='ZXingRecognizer']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/recognizers/ZXingRecognizer", DoNotGenerateAcw=true)]
	public class ZXingRecognizer : global::Java.Lang.Object {

		/// <summary>
		/// Per-class JNI members for ZXingRecognizer; this class does not implement IRecognizer, so
		/// its Recognize overloads stand alone.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/recognizers/ZXingRecognizer", typeof (ZXingRecognizer));
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object without constructing a new one.
		/// </summary>
		protected ZXingRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='ZXingRecognizer']/constructor[@name='ZXingRecognizer' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ZXingRecognizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// No-argument Java constructor, which is why null is passed for the arguments below.
			const string __id = "()V";

			// Skips construction when a Java-created instance is already attached to this peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Creates the Java object for the runtime type, so managed subclasses map to their own
			// Java class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Callback delegate for the one-argument recognize overload.
		/// </summary>
		static Delegate cb_recognize_arrayB;
		static Delegate GetRecognize_arrayBHandler ()
		{
			if (cb_recognize_arrayB == null)
				cb_recognize_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Recognize_arrayB);
			return cb_recognize_arrayB;
		}

		/// <summary>
		/// Java-to-managed bridge for recognize(byte[]): it copies the data in, calls the managed
		/// overload, and copies it back.
		/// </summary>
		static IntPtr n_Recognize_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.ZXingRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.ZXingRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] data = (byte[]) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Recognize (data));
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='ZXingRecognizer']/method[@name='recognize' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("recognize", "([B)Lcom/fenlaria/reader/livescanner/search/Search;", "GetRecognize_arrayBHandler")]
		public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Search.Search Recognize (byte[] data)
		{
			const string __id = "recognize.([B)Lcom/fenlaria/reader/livescanner/search/Search;";
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				GC.KeepAlive (data);
			}
		}

		static Delegate cb_recognize_arrayBIILandroid_graphics_Bitmap_;
		static Delegate GetRecognize_arrayBIILandroid_graphics_Bitmap_Handler ()
		{
			if (cb_recognize_arrayBIILandroid_graphics_Bitmap_ == null)
				cb_recognize_arrayBIILandroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIL_L) n_Recognize_arrayBIILandroid_graphics_Bitmap_);
			return cb_recognize_arrayBIILandroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Java-to-managed bridge for the four-argument recognize; only the data array is copied
		/// back, while the Bitmap is passed as a wrapper.
		/// </summary>
		static IntPtr n_Recognize_arrayBIILandroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, int width, int height, IntPtr native_barcodeBitmap)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.ZXingRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.ZXingRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] data = (byte[]) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The Bitmap is wrapped with DoNotTransfer because its reference still belongs to the
			// Java caller; a null Java argument gives a null wrapper.
			global::Android.Graphics.Bitmap? barcodeBitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_barcodeBitmap, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Recognize (data, width, height, barcodeBitmap));
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.recognizers']/class[@name='ZXingRecognizer']/method[@name='recognize' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='android.graphics.Bitmap']]"
		[global::Android.Runtime.Register ("recognize", "([BIILandroid/graphics/Bitmap;)Lcom/fenlaria/reader/livescanner/search/Search;", "GetRecognize_arrayBIILandroid_graphics_Bitmap_Handler")]
		public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Search.Search Recognize (byte[] data, int width, int height, global::Android.Graphics.Bitmap? barcodeBitmap)
		{
			// The two overloads share the Java name recognize and differ only in signature, which
			// is why each __id carries the full signature.
			const string __id = "recognize.([BIILandroid/graphics/Bitmap;)Lcom/fenlaria/reader/livescanner/search/Search;";
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_data);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				// A null barcodeBitmap is sent as a zero handle, so Java receives null for that
				// argument.
				__args [3] = new JniArgumentValue ((barcodeBitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) barcodeBitmap).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				GC.KeepAlive (data);
				// barcodeBitmap is kept alive as well, since its handle sits in __args until the
				// call returns.
				GC.KeepAlive (barcodeBitmap);
			}
		}

	}
}
