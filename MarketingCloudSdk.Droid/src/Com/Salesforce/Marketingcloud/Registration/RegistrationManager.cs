/*
 * Declares an abstract managed peer for the Java registration manager class. It exposes that
 * class's Java fields a and b as C# constants.
 */
using System;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Registration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/class[@name='RegistrationManager']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/registration/RegistrationManager", DoNotGenerateAcw=true)]
	public abstract class RegistrationManager : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/class[@name='RegistrationManager']/field[@name='a']"
		[Register ("a")]
		public const string A = "Android";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/class[@name='RegistrationManager']/field[@name='b']"
		[Register ("b")]
		public const int B = 128;

		/// <summary>
		/// Internal, so no type outside this assembly can construct or derive from this class.
		/// </summary>
		internal RegistrationManager ()
		{}
	}
}
