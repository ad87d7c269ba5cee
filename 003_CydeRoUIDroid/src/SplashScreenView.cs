using Android.App;
using Android.Content.PM;
using MvvmCross.Droid.Views;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// NoHistory removes the splash from the back stack once it hands off, so Back does not return
    /// to it.
    /// </summary>
    [Activity(
        Label = "@string/app_name",
        Theme = "@style/Theme.CydeRo.Splash",
        MainLauncher = true,
        Icon = "@mipmap/ic_launcher",
        NoHistory = true,
        ScreenOrientation = ScreenOrientation.Portrait
    )]
    public class SplashScreenView : MvxSplashScreenActivity
    {
        /// <summary>
        /// The base receives the layout resource id as a literal number. It must match the
        /// generated resource id, or a different layout will be shown.
        /// </summary>
        public SplashScreenView() : base(2131558603)
        {
        }
    }
}
