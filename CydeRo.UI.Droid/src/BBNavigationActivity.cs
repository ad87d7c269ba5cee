/*
 * Base navigation activity for BBViewModel screens. It reports UI readiness to its view model
 * after the content view's layout following each OnStart, and withdraws it in OnStop. It also
 * wraps its base context with the app's locale and can tint the status bar.
 */
using Android.OS;
using Android.Runtime;
using CydeRo.Core;
using CydeRo.ShortcutSDK.Droid;
using MvvmCross.Platform;
using QuasaDex.Core.Droid;
using System;
using Android.Content;
using Android.App;
using Android.Content.PM;
using Android.Views;

namespace CydeRo.UI.Droid
{
    public abstract class BBNavigationActivity<TViewModel>
        : NMNavigationActivity<TViewModel>
        where TViewModel : BBViewModel
    {
        private void OnUserInterfaceReady()
        {
            if (ViewModel != null)
            {
                ViewModel.OnUserInterfaceReady();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            var content = FindViewById(Android.Resource.Id.Content);
            // Listens on the window's content root, so ready is sent only after the activity's
            // content has been laid out.
            var userInterfaceReadyListener = new GlobalLayoutAutoRemovableListener(content, () => OnUserInterfaceReady());
            content.ViewTreeObserver.AddOnGlobalLayoutListener(userInterfaceReadyListener);
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (ViewModel != null)
            {
                ViewModel.OnUserInterfaceNotReady();
            }
        }

        /// <summary>
        /// The locale context is resolved synchronously, so base.AttachBaseContext runs before
        /// the method returns.
        /// </summary>
        protected override void AttachBaseContext(Context @base)
        {
            // Mvx.Resolve needs IAndroidLanguageService registered before any such activity
            // attaches; the returned context replaces @base, so resources load with the chosen
            // locale.
            base.AttachBaseContext(Mvx.Resolve<IAndroidLanguageService>().GetContextWithLocaleSet(@base).GetAwaiter().GetResult());
        }

        public void SetStatusBarColor(int resourceId)
        {
            // Window.SetStatusBarColor exists from Lollipop on; a resourceId of 0 or less leaves
            // the status bar untouched.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop && resourceId > 0)
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                // Clearing translucency and drawing system bar backgrounds are required for the
                // set color to show.
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(ColorUtils.GetColor(this, resourceId));
            }
        }
    }
}
