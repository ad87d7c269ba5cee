/*
 * Sectioned adapter for notification settings. After each row is bound, it sets the row's switch
 * from the item's IsEnabled value and sends switch changes to that item's toggle command. Rows
 * whose item is not a NotificationSettingViewItem only get the base post-bind step.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CydeRo.Core;
using CydeRo.ShortcutSDK.Droid;
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using QuasaDex.Core.Droid;
using QuasaDex.Misc.Droid.Widgets;

namespace CydeRo.UI.Droid
{
    public class NotificationSettingsRecyclerViewAdapter : NMSectionedRecyclerViewAdapter<NMListSectionViewItem<NotificationSettingViewItem>>
    {
        protected override void OnPostBindViewHolderForSectionAndRow(int section, int row, object item, RecyclerView.ViewHolder holder)
        {
            var notificationSettingItem = item as NotificationSettingViewItem;

            if (notificationSettingItem is not null)
            {
                var toggleSwitch = holder.ItemView.FindViewById<NMSwitch>(Resource.Id.toggleSwitch);
                toggleSwitch.Checked = notificationSettingItem.IsEnabled;

                // A new command is made on every bind. This way a recycled holder's switch toggles
                // the item it now shows, not the one it showed before.
                toggleSwitch.CheckedChangedCommand = new MvxCommand(() =>
                {
                    notificationSettingItem.ToggleNotificationCommand.Execute(item);
                });
            }

            base.OnPostBindViewHolderForSectionAndRow(section, row, item, holder);
        }
    }
}
