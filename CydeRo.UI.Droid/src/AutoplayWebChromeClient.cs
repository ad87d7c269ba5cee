/*
 * Passes each WebView page-load progress value, 0 to 100, to an optional delegate after the base
 * class has handled it.
 */
using Android.Webkit;

namespace CydeRo.UI.Droid
{
    public class AutoplayWebChromeClient : WebChromeClient
    {
        public OnProgressUpdated onProgressUpdated;

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);
            onProgressUpdated?.Invoke(newProgress);
        }
        
        public delegate void OnProgressUpdated(int progress);
    }
}
