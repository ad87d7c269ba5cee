/*
 * Wraps a Java object implementing RegistrationManager.RegistrationEventListener so managed code
 * can call onRegistrationReceived on it. It also lets Java calls reach a managed listener through
 * n_OnRegistrationReceived. Construction, the class reference and method-ID caching follow the
 * same steps as IRegistrationManagerInvoker.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Registration {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager.RegistrationEventListener']"
	[Register ("com/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener", DoNotGenerateAcw=true)]
	internal class IRegistrationManagerRegistrationEventListenerInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener {
		/// <summary>
		/// Global reference to the listener's runtime class. Dispose deletes it and resets it to
		/// zero, so a second Dispose does nothing.
		/// </summary>
		IntPtr class_ref;

		public static new global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener> (handle, transfer);
		}

		/// <summary>
		/// Called inside the base constructor argument, so a handle of any other Java type throws
		/// InvalidCastException, naming both classes, before the peer is created.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.registration.RegistrationManager.RegistrationEventListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IRegistrationManagerRegistrationEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is promoted to a global one that
			// method lookups can use after this JNI frame ends, and then the local reference is
			// deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The Java interface is named with $ because RegistrationEventListener is nested inside
		/// RegistrationManager in JNI naming.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener", typeof (IRegistrationManagerRegistrationEventListenerInvoker));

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

		static Delegate cb_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback delegate once. JNINativeWrapper.CreateDelegate wraps it so managed
		/// exceptions are passed back to Java instead of crossing the native boundary.
		/// </summary>
		static Delegate GetOnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_Handler ()
		{
			if (cb_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ == null)
				cb_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_);
			return cb_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_;
		}

		static void n_OnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both the listener handle and the Registration handle belong to the Java caller, so
			// neither peer takes over its reference.
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Salesforce.Marketingcloud.Registration.Registration p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.Registration> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRegistrationReceived (p0);
		}
#pragma warning restore 0169

		IntPtr id_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_;
		public unsafe void OnRegistrationReceived (global::Com.Salesforce.Marketingcloud.Registration.Registration p0)
		{
			// Looks up onRegistrationReceived, which takes one Registration and returns void, once
			// per instance against the listener's runtime class.
			if (id_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ == IntPtr.Zero)
				id_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_ = JNIEnv.GetMethodID (class_ref, "onRegistrationReceived", "(Lcom/salesforce/marketingcloud/registration/Registration;)V");
			// The single Registration argument goes into one stack JValue slot and is passed to
			// CallVoidMethod, which runs the Java listener.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_, __args);
		}

	}
}
