// Stand-in for Mono.Android (not served here): Android.OS types the bindings name. Plain: no message loop runs.
using System;
using Android.Runtime;

namespace Android.OS
{
    [Register ("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
        public Handler () { }
        protected Handler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("android/os/Message", DoNotGenerateAcw = true)]
    public sealed class Message : Java.Lang.Object
    {
        public Message () { }
    }
}
