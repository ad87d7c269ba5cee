/*
 * Adapts a managed EventHandler to the Java registration-event listener interface. The implementor
 * is a Java-visible object whose OnRegistrationReceived raises Handler with the stored sender and
 * the received Registration.
 */
using System;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Registration {
	/// <summary>
	/// Carries the Registration delivered to the listener, which is read-only once constructed.
	/// </summary>
	public class RegistrationManagerRegistrationEventEventArgs : global::System.EventArgs {
		public RegistrationManagerRegistrationEventEventArgs (Com.Salesforce.Marketingcloud.Registration.Registration p0)
		{
			this.p0 = p0;
		}

		Com.Salesforce.Marketingcloud.Registration.Registration p0;
		public Com.Salesforce.Marketingcloud.Registration.Registration P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/salesforce/marketingcloud/registration/RegistrationManager_RegistrationEventListenerImplementor")]
	internal sealed class IRegistrationManagerRegistrationEventListenerImplementor : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener {

		object sender;

		public IRegistrationManagerRegistrationEventListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/salesforce/marketingcloud/registration/RegistrationManager_RegistrationEventListenerImplementor", "()V"),
				Android.Runtime.JniHandleOwnership.TransferLocalRef)
		{
			// The Java object is allocated in the base call, and its no-argument constructor runs
			// only after this managed peer exists.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<RegistrationManagerRegistrationEventEventArgs> Handler;

		public void OnRegistrationReceived (global::Com.Salesforce.Marketingcloud.Registration.Registration p0)
		{
			// Copying Handler first means a concurrent removal between the null check and the call
			// cannot cause a NullReferenceException.
			var __h = Handler;
			if (__h != null)
				__h (sender, new RegistrationManagerRegistrationEventEventArgs(p0));
		}
		/// <summary>
		/// True once no handler remains, so callers can tell whether the listener still has
		/// anything to forward.
		/// </summary>
		internal static bool __IsEmpty (IRegistrationManagerRegistrationEventListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
