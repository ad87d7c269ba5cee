// Stand-in for Mono.Android (not served here): Android.Net types the bindings name. Plain.
using System;
using Android.Runtime;

namespace Android.Net
{
    [Register ("android/net/Uri", DoNotGenerateAcw = true)]
    public abstract class Uri : Java.Lang.Object
    {
        protected Uri () { }
        protected Uri (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
