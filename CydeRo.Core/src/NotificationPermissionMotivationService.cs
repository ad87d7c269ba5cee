/*
 * Asks users who have denied push notifications to enable them. Each recipe trigger bumps its own
 * persisted usage counter and checks only when that counter hits an exact value, while the login
 * trigger goes straight to the check. The shared check skips provisionally allowed users, needs a
 * denied system permission and caps displays at three; accepting registers for push and enables
 * every notification setting.
 */
using System;
using System.Threading.Tasks;
using QuasaDex.Core.Core;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class NotificationPermissionMotivationService : INotificationPermissionMotivationService
	{
		/// <summary>
		/// Total number of displays allowed; the last allowed display offers a decline-forever
		/// button instead of decide-later.
		/// </summary>
		private const int MaxNumberOfTimesToShowMotivationAlert = 3;
		private readonly INMAlertService _alertService;
		private readonly IUserPreferencesDataService _userPreferencesDataService;
		private readonly INMPermissionService _permissionService;
		private readonly IPushNotificationService _pushNotificationService;
		private readonly INotificationProcessService _notificationProcessService;
		private readonly IExceptionReportingService _exceptionReportingService;

		public NotificationPermissionMotivationService(
			INMAlertService alertService,
			IUserPreferencesDataService userPreferencesDataService,
			INMPermissionService permissionService,
			IPushNotificationService pushNotificationService,
			INotificationProcessService notificationProcessService,
			IExceptionReportingService exceptionReportingService
		)
		{
			_alertService = alertService;
			_userPreferencesDataService = userPreferencesDataService;
			_permissionService = permissionService;
			_pushNotificationService = pushNotificationService;
			_notificationProcessService = notificationProcessService;
			_exceptionReportingService = exceptionReportingService;
		}

		public async Task ShowNotificationPermissionMotivationAfterMarkingRecipeAsFavoriteIfNecessary()
		{
			_userPreferencesDataService.NumberOfTimesARecipeHasBeenFavorited++;
			// Equality rather than a threshold means only the second favorite triggers the check;
			// the counter keeps growing, so later favorites never retrigger it.
			if (_userPreferencesDataService.NumberOfTimesARecipeHasBeenFavorited == 2)
			{
				await ShowNotificationPermissionMotivationAlertIfNecessary();
			}
		}

		public async Task ShowNotificationPermissionMotivationAfterHavingCookedRecipeIfNecessary()
		{
			_userPreferencesDataService.NumberOfTimesARecipeHasBeenCooked++;
			if (_userPreferencesDataService.NumberOfTimesARecipeHasBeenCooked == 2)
			{
				await ShowNotificationPermissionMotivationAlertIfNecessary();
			}
		}

		public async Task ShowNotificationPermissionMotivationAfterHavingOpenedFeaturedRecipeIfNecessary()
		{
			_userPreferencesDataService.NumberOfTimesAFeaturedRecipeHasBeenOpened++;
			// The featured-recipe trigger fires on the third open, unlike the other counters,
			// which fire on the second.
			if (_userPreferencesDataService.NumberOfTimesAFeaturedRecipeHasBeenOpened == 3)
			{
				await ShowNotificationPermissionMotivationAlertIfNecessary();
			}
		}

		public async Task ShowNotificationPermissionMotivationAfterHavingOpenedWeekendRecipeIfNecessary()
		{
			_userPreferencesDataService.NumberOfTimesAWeekendRecipeHasBeenOpened++;
			if (_userPreferencesDataService.NumberOfTimesAWeekendRecipeHasBeenOpened == 2)
			{
				await ShowNotificationPermissionMotivationAlertIfNecessary();
			}
		}

		public async Task ShowNotificationPermissionMotivationAfterLoginIfNecessary()
		{
			await ShowNotificationPermissionMotivationAlertIfNecessary();
		}

		private async Task<bool> ShouldShowNotificationPermissionMotivationAlert()
		{
			var iosProvisionalPermissionStatus = await _permissionService
				.GetPermissionStatus(NMPermission.ProvisionalPushNotifications)
				.ConfigureAwait(continueOnCapturedContext: false);
			// An allowed provisional status ends the check without reading the full push
			// permission.
			if (iosProvisionalPermissionStatus == NMPermissionStatus.Allowed)
			{
				return false;
			}
			var systemPermissionStatus = await _permissionService.GetPermissionStatus(NMPermission.PushNotifications);
			// Only a Denied status qualifies, and the display count must be below the cap: with
			// counts 0, 1 and 2 the prompt can show, with 3 it cannot.
			return systemPermissionStatus == NMPermissionStatus.Denied && _userPreferencesDataService.NumberOfTimesNotificationPermissionMotivationHasBeenDisplayed < MaxNumberOfTimesToShowMotivationAlert;
		}

		private async Task ShowNotificationPermissionMotivationAlertIfNecessary()
		{
			if (!await ShouldShowNotificationPermissionMotivationAlert()) { return; }

			string cancelButtonTitle = NMResources.GetString("NotifcationPermissionMotivationAlertDecideLaterButton");
			// With the cap of 3 this is true once the prompt has been shown twice, so the third
			// display swaps in the decline-forever label.
			if (IsMotivationAlertDisplayedForTheLastTime())
			{
				cancelButtonTitle = NMResources.GetString("NotifcationPermissionMotivationAlertDeclineForeverButton");
			}

			var alertResult = await _alertService.ShowConfirmationAlertAsync(
					NMResources.GetString("NotifcationPermissionMotivationAlertTitle"),
					NMResources.GetString("NotifcationPermissionMotivationAlertMessage"),
					cancelButtonTitle,
					NMResources.GetString("NotifcationPermissionMotivationAlertConfirmationButton")
			);

			if (alertResult == NMConfirmationAlertResult.Yes)
			{
				await RegisterForNotificationsAndAllNotificationChannels();
			}

			// The count rises after every display whatever the answer, which eventually closes the
			// cap in ShouldShowNotificationPermissionMotivationAlert.
			_userPreferencesDataService.NumberOfTimesNotificationPermissionMotivationHasBeenDisplayed++;
		}

		/*
		 * This is the number of times the Notification Permission Motivation alert is allowed to be displaed before showing cancel as "Never ask again"
		 */
		private bool IsMotivationAlertDisplayedForTheLastTime()
		{
			return _userPreferencesDataService.NumberOfTimesNotificationPermissionMotivationHasBeenDisplayed == MaxNumberOfTimesToShowMotivationAlert -1;
		}

		private async Task RegisterForNotificationsAndAllNotificationChannels()
		{
			try
			{
				// Register requests permission and registers only if allowed; the settings below
				// are enabled once it returns without throwing.
				await _pushNotificationService.Register();
				var notificationSettings = await _notificationProcessService.GetNotificationSettings();
				// All channels are switched on in memory, then saved in one update call.
				foreach (var notificationSetting in notificationSettings)
				{
					notificationSetting.IsEnabled = true;
				}
				await _notificationProcessService.UpdateNotificationSettings(notificationSettings);
			} catch (PushNotificationException exception)
			{
				// Only this exception type is reported and swallowed; any other propagates to the
				// trigger that showed the prompt.
				_exceptionReportingService.ReportException(exception, true);
			}
		}
	}
}
