// Stand-in for Mono.Android (not served here): Android.App types the bindings name. Plain: no activity runs.
using System;
using Android.Runtime;

namespace Android.App
{
    [Register ("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : Android.Content.Context
    {
        public Activity () { }
        protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
