// Stand-in for Mono.Android (not served here): Android.Webkit types the bindings name. Plain: no page loads.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Webkit
{
    /// <summary>
    /// Imitates Android's WebKit classes: turning debugging on only sets a static property, the
    /// client callbacks do nothing, and no page is ever loaded or reported.
    /// </summary>
    [Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : Android.Views.ViewGroup
    {
        public WebView (Context context) : base (context) { }
        protected WebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public static bool WebContentsDebuggingEnabled { get; private set; }

        public static void SetWebContentsDebuggingEnabled (bool enabled) => WebContentsDebuggingEnabled = enabled;
    }

    [Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient () { }
        protected WebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual void OnPageFinished (WebView view, string url) { }
        public virtual bool ShouldOverrideUrlLoading (WebView view, IWebResourceRequest request) => false;
    }

    [Register ("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
    public class WebChromeClient : Java.Lang.Object
    {
        public WebChromeClient () { }
        protected WebChromeClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual void OnProgressChanged (WebView view, int newProgress) { }
    }

    [Register ("android/webkit/WebResourceRequest", "", "Android.Webkit.IWebResourceRequestInvoker")]
    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
    }
}
