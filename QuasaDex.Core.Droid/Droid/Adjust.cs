using Android.App;
using Android.OS;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace QuasaDex.Adjust.Droid
{
    /// <summary>
    /// Registers the platform's Adjust tracking service.
    /// </summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.LazyConstructAndRegisterSingleton<INMAdjustService, NMAdjustService>();
        }
    }

    /// <summary>
    /// Tells the Adjust SDK when an activity is resumed and paused, which is how it measures
    /// sessions. The SDK is not served here, so the calls have nowhere to go.
    /// </summary>
    public class NMAdjustActivityLifecycleCallbacks : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }
    }
}
