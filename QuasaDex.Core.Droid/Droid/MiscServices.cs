/*
 * Android implementations of the Misc core services, which the plugin registers as lazily built
 * singletons in the MvvmCross container. The alert and URL services look up the current top
 * activity through IMvxAndroidCurrentTopActivity on each call. URL checks, new-task launches and
 * the version name use the application context from IMvxAndroidGlobals instead. The async alert
 * methods turn the dialog's button and cancel callbacks into tasks through TaskCompletionSource.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Misc.Core.App;
using QuasaDex.Misc.Core.Backup;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Misc.Core.Url;

namespace QuasaDex.Misc.Droid
{
    /// <summary>
    /// Registers the Misc services that need the device.
    /// </summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            // Lazy registration builds each service on its first resolve, so a service that is
            // never requested is never created.
            Mvx.LazyConstructAndRegisterSingleton<INMAlertService, NMAlertService>();
            Mvx.LazyConstructAndRegisterSingleton<INMUrlHelperService, NMUrlHelperService>();
            Mvx.LazyConstructAndRegisterSingleton<INMDeviceInfoService, NMDeviceInfoService>();
            Mvx.LazyConstructAndRegisterSingleton<INMAppInfoService, NMAppInfoService>();
            Mvx.LazyConstructAndRegisterSingleton<INMBackupService, NMBackupService>();
        }
    }

    /// <summary>
    /// Android backs up the app's files as a whole, so the image cache needs nothing of it.
    /// </summary>
    public class NMBackupService : INMBackupService
    {
    }

    /// <summary>
    /// Alerts as dialogs on the top activity, shown on the main thread. Tapping a button dismisses
    /// the dialog; the back key cancels it.
    /// </summary>
    public class NMAlertService : INMAlertService
    {
        /// <summary>
        /// Resolved on every access rather than cached, so it always follows whichever activity is
        /// on top at that moment.
        /// </summary>
        Activity CurrentActivity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

        public void ShowInfoAlert(string title, string message, string buttonTitle, Action buttonAction = null, Action dismissAction = null)
        {
            Show(title, message, builder => builder.SetPositiveButton(buttonTitle, (sender, e) => buttonAction?.Invoke()), dismissAction);
        }

        public Task ShowInfoAlertAsync(string title, string message, string buttonTitle)
        {
            var closed = new TaskCompletionSource<bool>();
            // A button tap and a back-key cancel both complete the task; TrySetResult ignores any
            // later completion instead of throwing.
            ShowInfoAlert(title, message, buttonTitle, () => closed.TrySetResult(true), () => closed.TrySetResult(true));
            return closed.Task;
        }

        public Task<NMConfirmationAlertResult> ShowConfirmationAlertAsync(string title, string message, string confirmButtonTitle, string cancelButtonTitle)
        {
            var answered = new TaskCompletionSource<NMConfirmationAlertResult>();
            // Cancel results from either the negative button or a dialog cancel, so callers cannot
            // tell the two apart.
            Show(title, message, builder => builder
                    .SetPositiveButton(confirmButtonTitle, (sender, e) => answered.TrySetResult(NMConfirmationAlertResult.Confirm))
                    .SetNegativeButton(cancelButtonTitle, (sender, e) => answered.TrySetResult(NMConfirmationAlertResult.Cancel)),
                () => answered.TrySetResult(NMConfirmationAlertResult.Cancel));
            return answered.Task;
        }

        void Show(string title, string message, Func<AlertDialog.Builder, AlertDialog.Builder> addButtons, Action cancelAction)
        {
            // The dialog is built and shown on the main thread, and this method returns before it
            // appears, so the async callers' tasks complete only later, from the callbacks.
            Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
            {
                var dialog = addButtons(new AlertDialog.Builder(CurrentActivity).SetTitle(title).SetMessage(message)).Create();
                // CancelEvent fires on a cancel such as the back key, but not when a button
                // dismisses the dialog, so the cancel action does not run after a button tap.
                dialog.CancelEvent += (sender, e) => cancelAction?.Invoke();
                dialog.Show();
            });
        }
    }

    /// <summary>
    /// Opens web addresses with the activity that views them.
    /// </summary>
    public class NMUrlHelperService : INMUrlHelperService
    {
        Activity CurrentActivity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

        static Intent ViewIntent(string url) => new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));

        public bool CanOpenUrl(string url)
        {
            var context = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
            // ResolveActivity returns null when no installed activity handles ACTION_VIEW for this
            // URI, and the method then returns false.
            return ViewIntent(url).ResolveActivity(context.PackageManager) != null;
        }

        public void OpenUrl(string url)
        {
            CurrentActivity.StartActivity(ViewIntent(url));
        }

        public void OpenUrlInNewTaskForAndroid(string url)
        {
            var intent = ViewIntent(url);
            // The application context is not an activity, so starting an activity from it needs
            // the NewTask flag.
            intent.AddFlags(ActivityFlags.NewTask);
            Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.StartActivity(intent);
        }
    }

    public class NMDeviceInfoService : INMDeviceInfoService
    {
        public NMPlatform Platform => NMPlatform.Android;
    }

    public class NMAppInfoService : INMAppInfoService
    {
        public string CurrentVersionName
        {
            get
            {
                var context = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
                // Flags 0 asks for no extra package data; VersionName is the versionName declared
                // in the app's manifest.
                return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
            }
        }
    }
}
