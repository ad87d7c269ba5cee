/*
 * Maps the name RegistrationManagerConsts onto the same Java class as RegistrationManager. It is
 * marked obsolete with the error flag set, so any use of the type fails to compile with a message
 * pointing to RegistrationManager.
 */
using System;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Registration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/class[@name='RegistrationManager']"
	[global::System.Obsolete ("Use the 'RegistrationManager' type. This type will be removed in a future release.", true)]
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/registration/RegistrationManager", DoNotGenerateAcw=true)]
	public abstract class RegistrationManagerConsts : global::Com.Salesforce.Marketingcloud.Registration.RegistrationManager {
		/// <summary>
		/// The constructor is private and the class is abstract, so no instance can ever be made.
		/// </summary>
		private RegistrationManagerConsts ()
		{
		}
	}
}
