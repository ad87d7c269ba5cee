// Stand-in for Mono.Android's Org.Json (not served here): only named in signatures. Plain.
using System;
using Android.Runtime;

namespace Org.Json
{
    [Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
    public class JSONObject : Java.Lang.Object
    {
        public JSONObject () { }
        protected JSONObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
