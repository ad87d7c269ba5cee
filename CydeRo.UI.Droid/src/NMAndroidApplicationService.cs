using Android.App;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// The application object: the setup was started with it as the application context.
    /// </summary>
    public class NMAndroidApplicationService : INMAndroidApplicationService
    {
        public Application Application => (Application)Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
    }
}
