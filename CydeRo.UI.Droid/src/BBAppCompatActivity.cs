using Android.Content;
using Android.OS;
using Android.Views;
using CydeRo.Core;
using MvvmCross.Platform;
using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Base of the app's stand-alone screens: an activity with its own toolbar that applies the
    /// saved app language and can colour the status bar.
    /// </summary>
    public abstract class BBAppCompatActivity<TViewModel>
        : NMAppCompatActivity<TViewModel>
        where TViewModel : BBViewModel
    {
        /// <summary>
        /// As in BBNavigationActivity, base.AttachBaseContext runs before the method returns, with
        /// the locale context resolved synchronously.
        /// </summary>
        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(Mvx.Resolve<IAndroidLanguageService>().GetContextWithLocaleSet(@base).GetAwaiter().GetResult());
        }

        public void SetStatusBarColor(int resourceId)
        {
            // Needs API 21 or later; a zero or negative id is ignored.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop && resourceId > 0)
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(ColorUtils.GetColor(this, resourceId));
            }
        }
    }
}
