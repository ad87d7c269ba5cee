/*
 * Binds a Java region-messaging manager and its three callback listener interfaces into C#, so
 * managed code can call the Java object and Java can call managed listener implementations. Each
 * member's Register attribute pairs the C# name with a Java method name and a JNI signature, and
 * names a handler on an Invoker type in the MarketingCloudSdk.Droid assembly that carries the call
 * across the boundary. Geofence and proximity messaging each get a read-only state property,
 * enable and disable methods, and register and unregister methods for a response listener, and a
 * third listener pair covers region transition events. Every interface extends IJavaObject, so
 * implementations must be Java-backed objects.
 */
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager", "", "Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker")]
	public interface IRegionMessageManager : global::Android.Runtime.IJavaObject {
		
		/// <summary>
		/// The getter maps to the Java method isGeofenceMessagingEnabled with signature ()Z,
		/// meaning no parameters and a Java boolean result that arrives as a C# bool. There is no
		/// setter, and the only related members in this interface are EnableGeofenceMessaging,
		/// which returns a bool per its ()Z signature, and DisableGeofenceMessaging, which returns
		/// nothing per ()V. The Java name and signature strings must match the Java method exactly,
		/// or the method lookup fails at run time.
		/// </summary>
		bool IsGeofenceMessagingEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='isGeofenceMessagingEnabled' and count(parameter)=0]"
			[Register ("isGeofenceMessagingEnabled", "()Z", "GetIsGeofenceMessagingEnabledHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Proximity counterpart of IsGeofenceMessagingEnabled, bound to
		/// isProximityMessagingEnabled with the same ()Z signature; like it, its only related
		/// members here are EnableProximityMessaging and DisableProximityMessaging. The listener
		/// methods below take the nested listener interfaces declared later in this file, and their
		/// JNI signatures put a $ between RegionMessageManager and the listener name because those
		/// are nested types on the Java side. Each register method has an unregister partner taking
		/// the same listener type, and OnTransitionEvent receives an int and a Region, matching its
		/// (ILcom/...Region;)V signature.
		/// </summary>
		bool IsProximityMessagingEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='isProximityMessagingEnabled' and count(parameter)=0]"
			[Register ("isProximityMessagingEnabled", "()Z", "GetIsProximityMessagingEnabledHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='disableGeofenceMessaging' and count(parameter)=0]"
		[Register ("disableGeofenceMessaging", "()V", "GetDisableGeofenceMessagingHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void DisableGeofenceMessaging ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='disableProximityMessaging' and count(parameter)=0]"
		[Register ("disableProximityMessaging", "()V", "GetDisableProximityMessagingHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void DisableProximityMessaging ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='enableGeofenceMessaging' and count(parameter)=0]"
		[Register ("enableGeofenceMessaging", "()Z", "GetEnableGeofenceMessagingHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		bool EnableGeofenceMessaging ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='enableProximityMessaging' and count(parameter)=0]"
		[Register ("enableProximityMessaging", "()Z", "GetEnableProximityMessagingHandler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		bool EnableProximityMessaging ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='registerGeofenceMessageResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.GeofenceMessageResponseListener']]"
		[Register ("registerGeofenceMessageResponseListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$GeofenceMessageResponseListener;)V", "GetRegisterGeofenceMessageResponseListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_GeofenceMessageResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void RegisterGeofenceMessageResponseListener (Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerGeofenceMessageResponseListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='registerProximityMessageResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.ProximityMessageResponseListener']]"
		[Register ("registerProximityMessageResponseListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$ProximityMessageResponseListener;)V", "GetRegisterProximityMessageResponseListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_ProximityMessageResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void RegisterProximityMessageResponseListener (Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerProximityMessageResponseListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='registerRegionTransitionEventListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.RegionTransitionEventListener']]"
		[Register ("registerRegionTransitionEventListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$RegionTransitionEventListener;)V", "GetRegisterRegionTransitionEventListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_RegionTransitionEventListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void RegisterRegionTransitionEventListener (Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerRegionTransitionEventListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='unregisterGeofenceMessageResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.GeofenceMessageResponseListener']]"
		[Register ("unregisterGeofenceMessageResponseListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$GeofenceMessageResponseListener;)V", "GetUnregisterGeofenceMessageResponseListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_GeofenceMessageResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void UnregisterGeofenceMessageResponseListener (Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerGeofenceMessageResponseListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='unregisterProximityMessageResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.ProximityMessageResponseListener']]"
		[Register ("unregisterProximityMessageResponseListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$ProximityMessageResponseListener;)V", "GetUnregisterProximityMessageResponseListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_ProximityMessageResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void UnregisterProximityMessageResponseListener (Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerProximityMessageResponseListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager']/method[@name='unregisterRegionTransitionEventListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.RegionMessageManager.RegionTransitionEventListener']]"
		[Register ("unregisterRegionTransitionEventListener", "(Lcom/salesforce/marketingcloud/messages/RegionMessageManager$RegionTransitionEventListener;)V", "GetUnregisterRegionTransitionEventListener_Lcom_salesforce_marketingcloud_messages_RegionMessageManager_RegionTransitionEventListener_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void UnregisterRegionTransitionEventListener (Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerRegionTransitionEventListener p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.GeofenceMessageResponseListener']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$GeofenceMessageResponseListener", "", "Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerGeofenceMessageResponseListenerInvoker")]
	public interface IRegionMessageManagerGeofenceMessageResponseListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.GeofenceMessageResponseListener']/method[@name='onGeofenceMessageResponse' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.geofence.GeofenceMessageResponse']]"
		[Register ("onGeofenceMessageResponse", "(Lcom/salesforce/marketingcloud/messages/geofence/GeofenceMessageResponse;)V", "GetOnGeofenceMessageResponse_Lcom_salesforce_marketingcloud_messages_geofence_GeofenceMessageResponse_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerGeofenceMessageResponseListenerInvoker, MarketingCloudSdk.Droid")]
		void OnGeofenceMessageResponse (Com.Salesforce.Marketingcloud.Messages.Geofence.GeofenceMessageResponse p0);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.ProximityMessageResponseListener']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$ProximityMessageResponseListener", "", "Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerProximityMessageResponseListenerInvoker")]
	public interface IRegionMessageManagerProximityMessageResponseListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.ProximityMessageResponseListener']/method[@name='onProximityMessageResponse' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.proximity.ProximityMessageResponse']]"
		[Register ("onProximityMessageResponse", "(Lcom/salesforce/marketingcloud/messages/proximity/ProximityMessageResponse;)V", "GetOnProximityMessageResponse_Lcom_salesforce_marketingcloud_messages_proximity_ProximityMessageResponse_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerProximityMessageResponseListenerInvoker, MarketingCloudSdk.Droid")]
		void OnProximityMessageResponse (Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse p0);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.RegionTransitionEventListener']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/RegionMessageManager$RegionTransitionEventListener", "", "Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerRegionTransitionEventListenerInvoker")]
	public interface IRegionMessageManagerRegionTransitionEventListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/interface[@name='RegionMessageManager.RegionTransitionEventListener']/method[@name='onTransitionEvent' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.salesforce.marketingcloud.messages.Region']]"
		[Register ("onTransitionEvent", "(ILcom/salesforce/marketingcloud/messages/Region;)V", "GetOnTransitionEvent_ILcom_salesforce_marketingcloud_messages_Region_Handler:Com.Salesforce.Marketingcloud.Messages.IRegionMessageManagerRegionTransitionEventListenerInvoker, MarketingCloudSdk.Droid")]
		void OnTransitionEvent (int p0, Com.Salesforce.Marketingcloud.Messages.Region p1);
	}
}
