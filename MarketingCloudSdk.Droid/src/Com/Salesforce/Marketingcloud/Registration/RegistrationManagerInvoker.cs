/*
 * Wraps a Java object that implements the registration manager contract so managed code can call
 * it through IRegistrationManager, and also routes calls the other way. Construction checks the
 * handle's class, then keeps a global reference to its runtime class. Each getter or method lazily
 * looks up a JNI method ID against that class, caches it, calls it, and turns the returned local
 * reference into a list, dictionary, set, string or editor wrapper. Each static n_ method is the
 * reverse path: it finds the managed IRegistrationManager behind a Java handle, invokes the
 * matching member, and converts the result to a new local JNI handle. The static cb_ fields hold
 * those callback delegates, each created on its first request.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Registration {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']"
	[Register ("com/salesforce/marketingcloud/registration/RegistrationManager", DoNotGenerateAcw=true)]
	internal class IRegistrationManagerInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager {
		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is set in the constructor and
		/// released in Dispose, and every method ID below is looked up against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides Java.Lang.Object.GetObject so the lookup yields the interface type. The transfer
		/// flag says whether the returned peer takes over the handle's reference.
		/// </summary>
		public static new global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor. A handle whose object is not an instance
		/// of the Java type is therefore rejected with InvalidCastException, naming both classes,
		/// before any peer is built around it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.registration.RegistrationManager"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Global references are never freed automatically. The check plus the reset to zero
			// keep a repeated Dispose from deleting the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IRegistrationManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. A global copy is therefore kept in class_ref, and the local one is deleted at
			// once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Describes the Java type by its JNI name. java_class_ref resolves through it, and
		/// JniPeerMembers and ThresholdType expose it to the base class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/registration/RegistrationManager", typeof (IRegistrationManagerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the instance's actual runtime class rather than the declared Java type, which is
		/// the same class the method IDs are resolved against.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed peer type recorded in _members, the managed counterpart of
		/// ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Delegate for n_GetAttributes, created on the first GetGetAttributesHandler call and
		/// reused afterwards. The same cb_ field, Get...Handler and n_ method trio repeats for
		/// every member below.
		/// </summary>
		static Delegate cb_getAttributes;
#pragma warning disable 0169
		static Delegate GetGetAttributesHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetAttributes so a managed exception thrown
			// inside it is handed to the Java side rather than unwinding across the native
			// boundary.
			if (cb_getAttributes == null)
				cb_getAttributes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAttributes);
			return cb_getAttributes;
		}

		static IntPtr n_GetAttributes (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the handle belongs to the Java caller, so the
			// looked-up peer must not release it.
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed attribute list into a Java list and returns it as a local JNI
			// reference to the Java caller.
			return JavaList<global::Com.Salesforce.Marketingcloud.Registration.Attribute>.ToLocalJniHandle (__this.Attributes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getAttributes, where zero means not yet looked up. Each id_ field
		/// below works the same way and is per instance, because class_ref is per instance.
		/// </summary>
		IntPtr id_getAttributes;
		public System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Registration.Attribute> Attributes {
			get {
				// A JNI method ID stays valid while its class is loaded, so one lookup serves
				// every later call on this instance.
				if (id_getAttributes == IntPtr.Zero)
					id_getAttributes = JNIEnv.GetMethodID (class_ref, "getAttributes", "()Ljava/util/List;");
				// The call returns a local reference, and TransferLocalRef hands it to the list
				// wrapper, which takes charge of releasing it. Each access makes a fresh JNI call
				// and a new wrapper, so only the method ID is cached.
				return JavaList<global::Com.Salesforce.Marketingcloud.Registration.Attribute>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAttributes), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getAttributesMap;
#pragma warning disable 0169
		static Delegate GetGetAttributesMapHandler ()
		{
			if (cb_getAttributesMap == null)
				cb_getAttributesMap = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAttributesMap);
			return cb_getAttributesMap;
		}

		static IntPtr n_GetAttributesMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same path as n_GetAttributes, except the managed map goes out as a Java map of
			// string keys to string values.
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.AttributesMap);
		}
#pragma warning restore 0169

		IntPtr id_getAttributesMap;
		public System.Collections.Generic.IDictionary<string, string> AttributesMap {
			get {
				if (id_getAttributesMap == IntPtr.Zero)
					id_getAttributesMap = JNIEnv.GetMethodID (class_ref, "getAttributesMap", "()Ljava/util/Map;");
				// The descriptor ()Ljava/util/Map; names a no-argument method returning
				// java.util.Map. Its result is wrapped as a string-to-string dictionary.
				return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAttributesMap), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getContactKey;
#pragma warning disable 0169
		static Delegate GetGetContactKeyHandler ()
		{
			if (cb_getContactKey == null)
				cb_getContactKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetContactKey);
			return cb_getContactKey;
		}

		static IntPtr n_GetContactKey (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString builds a Java string from the managed one and returns its local reference
			// to the caller.
			return JNIEnv.NewString (__this.ContactKey);
		}
#pragma warning restore 0169

		IntPtr id_getContactKey;
		public string ContactKey {
			get {
				if (id_getContactKey == IntPtr.Zero)
					id_getContactKey = JNIEnv.GetMethodID (class_ref, "getContactKey", "()Ljava/lang/String;");
				// GetString reads the returned Java string into a managed string, and with
				// TransferLocalRef it releases the local reference afterwards.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getContactKey), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceId;
#pragma warning disable 0169
		static Delegate GetGetDeviceIdHandler ()
		{
			if (cb_getDeviceId == null)
				cb_getDeviceId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceId);
			return cb_getDeviceId;
		}

		static IntPtr n_GetDeviceId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceId);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceId;
		public string DeviceId {
			get {
				if (id_getDeviceId == IntPtr.Zero)
					id_getDeviceId = JNIEnv.GetMethodID (class_ref, "getDeviceId", "()Ljava/lang/String;");
				// getDeviceId follows the ContactKey path: cached method ID, object call, then the
				// Java string read into a managed string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSignedString;
#pragma warning disable 0169
		static Delegate GetGetSignedStringHandler ()
		{
			if (cb_getSignedString == null)
				cb_getSignedString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSignedString);
			return cb_getSignedString;
		}

		static IntPtr n_GetSignedString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SignedString);
		}
#pragma warning restore 0169

		IntPtr id_getSignedString;
		public string SignedString {
			get {
				if (id_getSignedString == IntPtr.Zero)
					id_getSignedString = JNIEnv.GetMethodID (class_ref, "getSignedString", "()Ljava/lang/String;");
				// getSignedString uses the same string path as ContactKey, with its own cached
				// method ID.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSignedString), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSystemToken;
#pragma warning disable 0169
		static Delegate GetGetSystemTokenHandler ()
		{
			if (cb_getSystemToken == null)
				cb_getSystemToken = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSystemToken);
			return cb_getSystemToken;
		}

		static IntPtr n_GetSystemToken (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SystemToken);
		}
#pragma warning restore 0169

		IntPtr id_getSystemToken;
		public string SystemToken {
			get {
				if (id_getSystemToken == IntPtr.Zero)
					id_getSystemToken = JNIEnv.GetMethodID (class_ref, "getSystemToken", "()Ljava/lang/String;");
				// getSystemToken uses the same string path as ContactKey, with its own cached
				// method ID.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSystemToken), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getTags;
#pragma warning disable 0169
		static Delegate GetGetTagsHandler ()
		{
			if (cb_getTags == null)
				cb_getTags = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTags);
			return cb_getTags;
		}

		static IntPtr n_GetTags (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<string>.ToLocalJniHandle (__this.Tags);
		}
#pragma warning restore 0169

		IntPtr id_getTags;
		public System.Collections.Generic.ICollection<string> Tags {
			get {
				if (id_getTags == IntPtr.Zero)
					id_getTags = JNIEnv.GetMethodID (class_ref, "getTags", "()Ljava/util/Set;");
				return JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getTags), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_edit;
#pragma warning disable 0169
		static Delegate GetEditHandler ()
		{
			if (cb_edit == null)
				cb_edit = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Edit);
			return cb_edit;
		}

		static IntPtr n_Edit (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a local reference to the Java object behind the managed
			// editor, and that reference becomes the callback's return value.
			return JNIEnv.ToLocalJniHandle (__this.Edit ());
		}
#pragma warning restore 0169

		IntPtr id_edit;
		public global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor Edit ()
		{
			if (id_edit == IntPtr.Zero)
				id_edit = JNIEnv.GetMethodID (class_ref, "edit", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			// The $ in the descriptor marks Editor as nested in RegistrationManager. GetObject
			// with TransferLocalRef finds or makes a managed editor peer for the result and takes
			// over its local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod (Handle, id_edit), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The long suffix spells out the Java parameter type, so the callback's name identifies
		/// exactly which signature it serves.
		/// </summary>
		static Delegate cb_registerForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_;
#pragma warning disable 0169
		static Delegate GetRegisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_Handler ()
		{
			if (cb_registerForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ == null)
				cb_registerForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RegisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_);
			return cb_registerForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_;
		}

		static void n_RegisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener argument is also borrowed from the Java caller, hence DoNotTransfer.
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RegisterForRegistrationEvents (p0);
		}
#pragma warning restore 0169

		IntPtr id_registerForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_;
		public unsafe void RegisterForRegistrationEvents (global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener p0)
		{
			if (id_registerForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ == IntPtr.Zero)
				id_registerForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ = JNIEnv.GetMethodID (class_ref, "registerForRegistrationEvents", "(Lcom/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener;)V");
			// One JValue slot on the stack carries the single listener argument. stackalloc needs
			// the method's unsafe context, and the slot is freed when the method returns.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_registerForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_, __args);
		}

		static Delegate cb_unregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_;
#pragma warning disable 0169
		static Delegate GetUnregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_Handler ()
		{
			if (cb_unregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ == null)
				cb_unregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_);
			return cb_unregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_;
		}

		static void n_UnregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UnregisterForRegistrationEvents (p0);
		}
#pragma warning restore 0169

		IntPtr id_unregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_;
		/// <summary>
		/// Mirrors RegisterForRegistrationEvents, resolving unregisterForRegistrationEvents with
		/// the same listener descriptor and argument passing.
		/// </summary>
		public unsafe void UnregisterForRegistrationEvents (global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener p0)
		{
			if (id_unregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ == IntPtr.Zero)
				id_unregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_ = JNIEnv.GetMethodID (class_ref, "unregisterForRegistrationEvents", "(Lcom/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_unregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_, __args);
		}

	}
}
