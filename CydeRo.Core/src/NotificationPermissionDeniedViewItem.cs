using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    /// <summary>
    /// Footer hint shown when notifications are not permitted, with a command that opens the
    /// system settings.
    /// </summary>
    public class NotificationPermissionDeniedViewItem : ViewItem
    {
        public string Text { get; set; }

        public IMvxCommand OpenSystemSettingsCommand { get; set; }
    }
}
