using Android.App;
using Android.Views;
using CydeRo.Core;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Keeps the screen on through the keep-screen-on flag of the current activity's window. The
    /// flag belongs to that window, so it ends with the activity; with no current activity nothing
    /// changes.
    /// </summary>
    public class DeviceAutoLockService : IDeviceAutoLockService
    {
        private Activity CurrentActivity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

        public void EnableAutoLock()
        {
            CurrentActivity?.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
        }

        public void DisableAutoLock()
        {
            CurrentActivity?.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
        }
    }
}
