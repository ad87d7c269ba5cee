// Stand-in for the push-messaging SDK's Java message classes (com.salesforce.marketingcloud.messages),
// which the binding copy in 004 names in listener signatures but does not hold. Plain.
using System;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages
{
    /// <summary>
    /// Carries no members and is built only from a Java handle, unlike the SDK's Region, which
    /// holds the region's data.
    /// </summary>
    [Register ("com/salesforce/marketingcloud/messages/Region", DoNotGenerateAcw = true)]
    public class Region : Java.Lang.Object
    {
        protected Region (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}

namespace Com.Salesforce.Marketingcloud.Messages.Geofence
{
    [Register ("com/salesforce/marketingcloud/messages/geofence/GeofenceMessageResponse", DoNotGenerateAcw = true)]
    public class GeofenceMessageResponse : Java.Lang.Object
    {
        protected GeofenceMessageResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}

namespace Com.Salesforce.Marketingcloud.Messages.Proximity
{
    [Register ("com/salesforce/marketingcloud/messages/proximity/ProximityMessageResponse", DoNotGenerateAcw = true)]
    public class ProximityMessageResponse : Java.Lang.Object
    {
        protected ProximityMessageResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
