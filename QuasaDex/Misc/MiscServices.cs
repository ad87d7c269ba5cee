using System;
using System.Threading.Tasks;
using QuasaDex.Misc.Core;

namespace QuasaDex.Misc.Core.Device
{
    public interface INMDeviceInfoService
    {
        NMPlatform Platform { get; }
    }
}

namespace QuasaDex.Misc.Core.App
{
    public interface INMAppInfoService
    {
        /// <summary>
        /// The version name of the installed app, e.g. "3.2.1".
        /// </summary>
        string CurrentVersionName { get; }
    }
}

namespace QuasaDex.Misc.Core.Alerts
{
    public interface INMAlertService
    {
        /// <summary>
        /// Completes when the alert is closed.
        /// </summary>
        Task ShowInfoAlertAsync(string title, string message, string buttonTitle);

        /// <summary>
        /// Returns at once; buttonAction runs when the button is tapped, dismissAction when the
        /// alert is closed in another way.
        /// </summary>
        void ShowInfoAlert(string title, string message, string buttonTitle, Action buttonAction = null, Action dismissAction = null);

        Task<NMConfirmationAlertResult> ShowConfirmationAlertAsync(string title, string message, string confirmButtonTitle, string cancelButtonTitle);
    }
}

namespace QuasaDex.Misc.Core.Url
{
    public interface INMUrlHelperService
    {
        bool CanOpenUrl(string url);

        void OpenUrl(string url);

        void OpenUrlInNewTaskForAndroid(string url);
    }
}

namespace QuasaDex.Misc.Core.Backup
{
    /// <summary>
    /// The platform's backup settings for the files the framework stores.
    /// </summary>
    public interface INMBackupService
    {
    }
}
