using Android.App;
using Com.Fenlaria.Reader.Livescanner.Sdk;
using Com.Fenlaria.Reader.Livescanner.UI;

namespace CydeRo.ShortcutSDK.Droid
{
    /// <summary>
    /// The scanner SDK's view, passing each recognized or not recognized image to the callbacks set
    /// on it; before any are set, results are dropped.
    /// </summary>
    public class BBScannerView : ScannerView
    {
        private IRecognitionCallbacks _recognitionCallbacks;

        public BBScannerView(Activity holdingActivity) : base(holdingActivity)
        {
        }

        public void SetRecognitionCallbacks(IRecognitionCallbacks recognitionCallbacks)
        {
            _recognitionCallbacks = recognitionCallbacks;
        }

        public override void OnImageRecognized(KEvent e)
        {
            _recognitionCallbacks?.OnImageRecognized(e);
        }

        public override void OnImageNotRecognized(KEvent e)
        {
            _recognitionCallbacks?.OnImageNotRecognized(e);
        }
    }
}
