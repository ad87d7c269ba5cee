/*
 * Wraps a Java object holding the inputs of one search request: JPEG bytes, an optional latitude
 * and longitude as boxed Doubles, a search URL and a device id. SearchRequestBuilder receives such
 * an object in its constructor. Construction converts each argument into a JNI reference, creates
 * the Java object, copies the image array back and then releases the references. The getters only
 * forward to Java, including the formatted date and request content bytes, which are produced on
 * the Java side. Each getter also has a cached callback delegate and a static n_ method so Java
 * can call an override in a managed subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Search {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestData']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/search/SearchRequestData", DoNotGenerateAcw=true)]
	public class SearchRequestData : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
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
		/// Wraps an existing Java reference; transfer decides whether this wrapper owns it.
		/// </summary>
		protected SearchRequestData (IntPtr javaReference, JniHandleOwnership transfer) :
			base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestData']/constructor[@name='SearchRequestData' and count(parameter)=5 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.Double'] and parameter[3][@type='java.lang.Double'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register (".ctor", "([BLjava/lang/Double;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe SearchRequestData (byte[] jpgImage, global::Java.Lang.Double latitude, global::Java.Lang.Double longitude, string searchUrl, string deviceId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this wrapper is already bound to a Java object, so a second
			// Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// NewArray copies jpgImage into a new Java byte array. The two strings become Java
			// string local references, and all three are released in finally.
			var native_jpgImage = JNIEnv.NewArray (jpgImage);
			var native_searchUrl = JNIEnv.NewString (searchUrl);
			var native_deviceId = JNIEnv.NewString (deviceId);
			const string __id = "([BLjava/lang/Double;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/String;)V";
			try {
				JniArgumentValue* __jnienv = stackalloc JniArgumentValue [5];
				__jnienv [0] = new JniArgumentValue (native_jpgImage);
				// latitude and longitude are Java Double objects, not primitives. Either may be
				// null and is then passed as a null Java reference.
				__jnienv [1] = new JniArgumentValue ((latitude == null) ? IntPtr.Zero : ((global::Java.Lang.Object) latitude).Handle);
				__jnienv [2] = new JniArgumentValue ((longitude == null) ? IntPtr.Zero : ((global::Java.Lang.Object) longitude).Handle);
				__jnienv [3] = new JniArgumentValue (native_searchUrl);
				__jnienv [4] = new JniArgumentValue (native_deviceId);
				// The handle must be set by SetHandle before FinishCreateInstance runs with the
				// same five arguments, so the new Java object is already bound to this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __jnienv);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __jnienv);
			} finally {
				// Copies the Java array back into jpgImage, so any change the Java constructor
				// made to the bytes appears in the caller's array. The null check skips both the
				// copy and the delete when no image was given.
				if (jpgImage != null) {
					JNIEnv.CopyArray (native_jpgImage, jpgImage);
					JNIEnv.DeleteLocalRef (native_jpgImage);
				}
				JNIEnv.DeleteLocalRef (native_searchUrl);
				JNIEnv.DeleteLocalRef (native_deviceId);
				// Keeps the managed arguments, and thus the handles of latitude and longitude,
				// alive until the constructor call has returned.
				GC.KeepAlive (jpgImage);
				GC.KeepAlive (latitude);
				GC.KeepAlive (longitude);
			}
		}
		/// <summary>
		/// Created once by GetGetDeviceIdHandler, the handler named in the Register attribute on
		/// DeviceId, and reused afterwards.
		/// </summary>
		static Delegate cb_getDeviceId;
#pragma warning disable 0169
		static Delegate GetGetDeviceIdHandler ()
		{
			if (cb_getDeviceId == null)
				cb_getDeviceId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceId);
			return cb_getDeviceId;
		}
		/// <summary>
		/// Runs when Java calls getDeviceId on a managed subclass. It finds the managed peer
		/// without taking over the reference and returns the property as a new Java string.
		/// </summary>
		static IntPtr n_GetDeviceId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceId);
		}
#pragma warning restore 0169
		public unsafe virtual string DeviceId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestData']/method[@name='getDeviceId' and count(parameter)=0]"
			[Register ("getDeviceId", "()Ljava/lang/String;", "GetGetDeviceIdHandler")]
			get {
				const string __id = "getDeviceId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef makes GetString free the returned local reference after
					// converting it.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getFormattedDate;
#pragma warning disable 0169
		static Delegate GetGetFormattedDateHandler ()
		{
			if (cb_getFormattedDate == null)
				cb_getFormattedDate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFormattedDate);
			return cb_getFormattedDate;
		}
		static IntPtr n_GetFormattedDate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.FormattedDate);
		}
#pragma warning restore 0169
		public unsafe virtual string FormattedDate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestData']/method[@name='getFormattedDate' and count(parameter)=0]"
			[Register ("getFormattedDate", "()Ljava/lang/String;", "GetGetFormattedDateHandler")]
			get {
				const string __id = "getFormattedDate.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getLocationLatitude;
#pragma warning disable 0169
		static Delegate GetGetLocationLatitudeHandler ()
		{
			if (cb_getLocationLatitude == null)
				cb_getLocationLatitude = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLocationLatitude);
			return cb_getLocationLatitude;
		}
		static IntPtr n_GetLocationLatitude (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands Java a new local reference to the Double that the managed property returns.
			return JNIEnv.ToLocalJniHandle (__this.LocationLatitude);
		}
#pragma warning restore 0169
		public unsafe virtual global::Java.Lang.Double LocationLatitude {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestData']/method[@name='getLocationLatitude' and count(parameter)=0]"
			[Register ("getLocationLatitude", "()Ljava/lang/Double;", "GetGetLocationLatitudeHandler")]
			get {
				const string __id = "getLocationLatitude.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject wraps the returned Double and takes over its local reference.
					// Since the Java getter returns an object, a missing coordinate can come back
					// as null rather than a number.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getLocationLongitude;
#pragma warning disable 0169
		static Delegate GetGetLocationLongitudeHandler ()
		{
			if (cb_getLocationLongitude == null)
				cb_getLocationLongitude = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLocationLongitude);
			return cb_getLocationLongitude;
		}
		static IntPtr n_GetLocationLongitude (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LocationLongitude);
		}
#pragma warning restore 0169
		public unsafe virtual global::Java.Lang.Double LocationLongitude {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestData']/method[@name='getLocationLongitude' and count(parameter)=0]"
			[Register ("getLocationLongitude", "()Ljava/lang/Double;", "GetGetLocationLongitudeHandler")]
			get {
				const string __id = "getLocationLongitude.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getRequestContent;
#pragma warning disable 0169
		static Delegate GetGetRequestContentHandler ()
		{
			if (cb_getRequestContent == null)
				cb_getRequestContent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRequestContent);
			return cb_getRequestContent;
		}
		static IntPtr n_GetRequestContent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the managed result into a new Java byte array for the Java caller.
			return JNIEnv.NewArray (__this.GetRequestContent ());
		}
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestData']/method[@name='getRequestContent' and count(parameter)=0]"
		[Register ("getRequestContent", "()[B", "GetGetRequestContentHandler")]
		public unsafe virtual byte[] GetRequestContent ()
		{
			const string __id = "getRequestContent.()[B";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetArray copies the Java byte array into a new managed byte[] and frees the
				// local reference. Changing the returned array therefore does not alter the Java
				// object's data.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}
		/// <summary>
		/// Binds the Java class name to this managed type. It is shared by all instances and used
		/// for every __id lookup in this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/search/SearchRequestData", typeof (global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData));
	}
}
