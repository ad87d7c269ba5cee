/*
 * Binds a Java registration manager into C#. Read-only getters expose attributes as a list and as
 * a string map, plus the contact key, device ID, signed string, system token and tags. Edit
 * returns an IRegistrationManagerEditor, and no property here has a setter. Registration events
 * are observed by passing an IRegistrationManagerRegistrationEventListener to
 * RegisterForRegistrationEvents and later to UnregisterForRegistrationEvents. Each member maps to
 * a Java method through its Register attribute.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Registration
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/registration/RegistrationManager", "", "Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker")]
	public interface IRegistrationManager : global::Android.Runtime.IJavaObject {
		
		/// <summary>
		/// Attribute is unqualified while using System is in scope. C# searches the enclosing
		/// namespaces before imported ones, so a type named Attribute in
		/// Com.Salesforce.Marketingcloud.Registration is chosen over System.Attribute.
		/// </summary>
		global::System.Collections.Generic.IList<Attribute> Attributes {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getAttributes' and count(parameter)=0]"
			[Register ("getAttributes", "()Ljava/util/List;", "GetGetAttributesHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getAttributesMap, where the Java Map arrives as IDictionary&lt;string,
		/// string&gt;. A Java Map holds each key at most once, so no key repeats here.
		/// </summary>
		global::System.Collections.Generic.IDictionary<string, string> AttributesMap {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getAttributesMap' and count(parameter)=0]"
			[Register ("getAttributesMap", "()Ljava/util/Map;", "GetGetAttributesMapHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getContactKey with signature ()Ljava/lang/String;. The interface gives no
		/// setter. A Java null reference comes back as a C# null, so check before use.
		/// </summary>
		string ContactKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getContactKey' and count(parameter)=0]"
			[Register ("getContactKey", "()Ljava/lang/String;", "GetGetContactKeyHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getDeviceId, a parameterless Java method returning String. Like the other
		/// string getters it may yield null.
		/// </summary>
		string DeviceId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getDeviceId' and count(parameter)=0]"
			[Register ("getDeviceId", "()Ljava/lang/String;", "GetGetDeviceIdHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getSignedString with signature ()Ljava/lang/String;. It is read-only here, and
		/// no member of this interface takes a string to replace it.
		/// </summary>
		string SignedString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getSignedString' and count(parameter)=0]"
			[Register ("getSignedString", "()Ljava/lang/String;", "GetGetSignedStringHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getSystemToken. Like the other string getters it has no setter in this
		/// interface.
		/// </summary>
		string SystemToken {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getSystemToken' and count(parameter)=0]"
			[Register ("getSystemToken", "()Ljava/lang/String;", "GetGetSystemTokenHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// The signature ()Ljava/util/Set; shows a Java Set, exposed as ICollection&lt;string&gt;.
		/// The Set contract means no duplicate tags, though ICollection itself does not enforce
		/// that.
		/// </summary>
		global::System.Collections.Generic.ICollection<string> Tags {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='getTags' and count(parameter)=0]"
			[Register ("getTags", "()Ljava/util/Set;", "GetGetTagsHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='edit' and count(parameter)=0]"
		[Register ("edit", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetEditHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor Edit ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='registerForRegistrationEvents' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.registration.RegistrationManager.RegistrationEventListener']]"
		[Register ("registerForRegistrationEvents", "(Lcom/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener;)V", "GetRegisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
		void RegisterForRegistrationEvents (Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']/method[@name='unregisterForRegistrationEvents' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.registration.RegistrationManager.RegistrationEventListener']]"
		[Register ("unregisterForRegistrationEvents", "(Lcom/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener;)V", "GetUnregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, MarketingCloudSdk.Droid")]
		void UnregisterForRegistrationEvents (Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener p0);

	}
}
