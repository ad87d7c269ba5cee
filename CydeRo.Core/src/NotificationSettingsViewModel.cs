/*
 * Screen listing the notification toggles in a single section. Start builds the rows and sets
 * IsConfigurable based on whether notification permission is denied. Each later appear only
 * refreshes IsConfigurable and the section footer on those rows. Toggling a row flips the setting,
 * saves it through the process service, and registers for push when the new state is enabled. When
 * permission is denied, the footer holds a text and a command that opens system settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class NotificationSettingsViewModel : TrackingViewModel
	{
		private readonly IExceptionReportingService _exceptionReportingService;
		private readonly INMPermissionService _permissionService;
		private readonly IPushNotificationService _pushNotificationService;
		private readonly INotificationProcessService _notificationSettingsProcessService;
		private IList<NMListSectionViewItem<NotificationSettingViewItem>> _viewItems;

		public NotificationSettingsViewModel(IExceptionReportingService exceptionReportingService,
		                                     INMPermissionService permissionService,
		                                     IPushNotificationService pushNotificationService,
		                                     INotificationProcessService notificationSettingsProcessService)
		{
			_exceptionReportingService = exceptionReportingService;
			_permissionService = permissionService;
			_pushNotificationService = pushNotificationService;
			_notificationSettingsProcessService = notificationSettingsProcessService;
			_viewItems = new List<NMListSectionViewItem<NotificationSettingViewItem>>();
		}

		public override void Start()
		{
			base.Start();

			// Not awaited. Items appear once both the permission check and the settings load have
			// finished.
			CreateViewItems();
		}

		public override void OnViewModelWillAppear()
		{
			base.OnViewModelWillAppear();

			// Not awaited. If this runs before CreateViewItems has assigned ViewItems, it returns
			// without changes.
			UpdateViewItems();
		}

		public override string Title =>
		    NMResources.GetString("NotificationSettingsTitle");

		public IList<NMListSectionViewItem<NotificationSettingViewItem>> ViewItems
		{
			get { return _viewItems; }
			set { _viewItems = value; RaisePropertyChanged(() => ViewItems); }
		}

		private IMvxCommand ToggleNotificationCommand
		{
			get
			{
				return new MvvmCross.Core.ViewModels.MvxCommand<NotificationSettingViewItem>(async (item) =>
				{
					// Flipping the item writes into the shared NotificationSetting first. The
					// update call then copies that value into the process service's entry with the
					// same Id and into preferences.
					item.IsEnabled = !item.IsEnabled;

					await _notificationSettingsProcessService.UpdateNotificationSetting(item.NotificationSetting);

					if (item.IsEnabled)
					{
						// A failed push registration is reported and swallowed. The saved setting
						// stays enabled.
						try
						{
							await _pushNotificationService.Register();
						}
						catch (Exception e)
						{
							_exceptionReportingService.ReportException(e, false);
						}
					}

					await UpdateViewItems();
				});
			}
		}

		private IMvxCommand OpenSystemSettingsCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					_permissionService.OpenSystemSettings();
				});
			}
		}

		public IMvxCommand CloseCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					Close(this);
				});
			}
		}

		private async Task CreateViewItems()
		{
			// A status other than Denied counts as allowed here, so rows are configurable and no
			// footer is added.
			var permissionStatus = await _permissionService.GetPermissionStatus(NMPermission.Notifications);
			var isNotificationPermissionDenied = permissionStatus == NMPermissionStatus.Denied;
			var notificationSettings = await _notificationSettingsProcessService.GetNotificationSettings();

			var itemViewItems = new List<NotificationSettingViewItem>();

			foreach (var notificationSetting in notificationSettings)
			{
				itemViewItems.Add(new NotificationSettingViewItem(notificationSetting, ToggleNotificationCommand, !isNotificationPermissionDenied));
			}

			var mainSection = new NMListSectionViewItem<NotificationSettingViewItem>
			{
				Items = itemViewItems
			};

			if (isNotificationPermissionDenied)
			{
				AddNotificationPermissionDeniedViewItem(mainSection);
			}

			ViewItems = new List<NMListSectionViewItem<NotificationSettingViewItem>>
			{
				mainSection
			};
		}

		private async Task UpdateViewItems()
		{
			// Refreshing requires the section built by CreateViewItems. With no sections there is
			// nothing to update.
			if (ViewItems == null || ViewItems.Count == 0)
			{
				return;
			}

			var permissionStatus = await _permissionService.GetPermissionStatus(NMPermission.Notifications);
			var isNotificationPermissionDenied = permissionStatus == NMPermissionStatus.Denied;
			// Only the first section is refreshed, because CreateViewItems always builds exactly
			// one.
			var section = ViewItems[0];

			foreach (var settingViewItem in section.Items)
			{
				settingViewItem.IsConfigurable = !isNotificationPermissionDenied;
			}

			if (isNotificationPermissionDenied)
			{
				AddNotificationPermissionDeniedViewItem(section);
			}
			else
			{
				// Clears any footer left from an earlier denied state once permission is no longer
				// denied.
				section.Footer = null;
			}
		}

		private void AddNotificationPermissionDeniedViewItem(NMListSectionViewItem<NotificationSettingViewItem> section)
		{
			section.Footer = new NotificationPermissionDeniedViewItem
			{
				Text = NMResources.GetString("NotificationSettingsPermissionsDenied"),
				OpenSystemSettingsCommand = OpenSystemSettingsCommand
			};
		}
	}
}
