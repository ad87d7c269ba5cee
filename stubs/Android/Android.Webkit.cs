// Stand-in for Mono.Android (not served here): Android.Webkit types the bindings name. Plain: no page loads.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Webkit
{
    [Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : Android.Views.ViewGroup
    {
        public WebView (Context context) : base (context) { }
        protected WebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient () { }
        protected WebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
