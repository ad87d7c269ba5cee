// Stand-in for Mono.Android (not served here): Android.Locations types the bindings name. Plain.
using System;
using Android.Runtime;

namespace Android.Locations
{
    [Register ("android/location/Location", DoNotGenerateAcw = true)]
    public class Location : Java.Lang.Object
    {
        public Location (string provider) { Provider = provider; }
        protected Location (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public virtual string Provider { get; }
    }
}
