using Com.Fenlaria.Reader.Livescanner.Sdk;

namespace CydeRo.ShortcutSDK.Droid
{
    /// <summary>
    /// Receives the scanner's recognition results, which the activity showing it handles.
    /// </summary>
    public interface IRecognitionCallbacks
    {
        void OnImageRecognized(KEvent p0);

        void OnImageNotRecognized(KEvent p0);
    }
}
