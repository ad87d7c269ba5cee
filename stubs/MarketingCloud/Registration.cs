// Stand-in for the push-messaging SDK's Java registration classes (com.salesforce.marketingcloud.registration),
// which the binding copy in 004 names in signatures but does not hold. Plain.
using System;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Registration
{
    [Register ("com/salesforce/marketingcloud/registration/Attribute", DoNotGenerateAcw = true)]
    public class Attribute : Java.Lang.Object
    {
        protected Attribute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("com/salesforce/marketingcloud/registration/Registration", DoNotGenerateAcw = true)]
    public class Registration : Java.Lang.Object
    {
        protected Registration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
