/*
 * Runs the app's housekeeping at launch, on return to the foreground and on backgrounding, using
 * many injected services. The blocking methods make quick state changes: they unlock deep links,
 * detect an app update, reset the what's-new and rating triggers, and count launches. The async
 * launch/foreground method stops early if an update is required. Otherwise it refreshes tokens,
 * syncs favorites, runs the notification setup tasks concurrently, then clears the
 * fresh-installation flag and ends the update phase that the blocking method began. The
 * constructor also subscribes to connectivity changes, so recipe notes are synced when the
 * internet comes back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using QuasaDex.Core.Core;
using QuasaDex.Data.Core.Caching;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Network.Core.Reachability;

namespace CydeRo.Core
{
	public partial class AutomatedTasksProcessServices : AbstractProcessService, IAutomatedTasksProcessService
	{
		private readonly IWhatsNewService _whatsNewService;
		private readonly IDeepLinkProcessService _deepLinkProcessService;
		private readonly IAuthenticationProcessService _authenticationProcessService;
		private readonly IFavoriteRecipesSynchronizationService _favoriteRecipesSynchronizationService;
		private readonly IRatingProcessService _ratingProcessService;
		private readonly IUsageProcessService _usageProcessService;
		private readonly IAppVersionProcessService _appVersionService;
		private readonly INMPermissionService _permissionService;
		private readonly INotificationProcessService _notificationProcessService;
		private readonly IPushNotificationService _pushNotificationService;
		private readonly INMFileCacheService _fileCacheService;
		private readonly IUserPreferencesDataService _userPreferencesDataService;
		private readonly INMReachabilityService _reachabilityService;
		private readonly IRecipesDetailsNotesSynchronizationService _recipesDetailsNotesSynchronizationService;
		private readonly IConfigurationService _configurationService;
		private readonly INMDeviceInfoService _deviceInfoService;
		private readonly IExceptionReportingService _exceptionReportingService;

		public AutomatedTasksProcessServices(
			IWhatsNewService whatsNewService,
			IDeepLinkProcessService deepLinkProcessService,
			IAuthenticationProcessService authenticationProcessService,
			IFavoriteRecipesSynchronizationService favoriteRecipesSynchronizationService,
			IRatingProcessService ratingProcessService,
			IUsageProcessService usageProcessService,
			IAppVersionProcessService appVersionService,
			INMPermissionService permissionService,
			INotificationProcessService notificationProcessService,
			IPushNotificationService pushNotificationService,
			INMFileCacheService fileCacheService,
			IUserPreferencesDataService userPreferencesDataService,
			INMReachabilityService reachabilityService,
			IRecipesDetailsNotesSynchronizationService recipesDetailsNotesSynchronizationService,
			IConfigurationService configurationService,
			INMDeviceInfoService deviceInfoService,
			IExceptionReportingService exceptionReportingService)
		{
			_whatsNewService = whatsNewService;
			_deepLinkProcessService = deepLinkProcessService;
			_authenticationProcessService = authenticationProcessService;
			_favoriteRecipesSynchronizationService = favoriteRecipesSynchronizationService;
			_ratingProcessService = ratingProcessService;
			_usageProcessService = usageProcessService;
			_appVersionService = appVersionService;
			_permissionService = permissionService;
			_notificationProcessService = notificationProcessService;
			_pushNotificationService = pushNotificationService;
			_fileCacheService = fileCacheService;
			_userPreferencesDataService = userPreferencesDataService;
			_reachabilityService = reachabilityService;
			_recipesDetailsNotesSynchronizationService = recipesDetailsNotesSynchronizationService;
			_configurationService = configurationService;
			_deviceInfoService = deviceInfoService;
			_exceptionReportingService = exceptionReportingService;

			InitializeNetworkConnectionMonitoring();
		}

		/// <summary>
		/// Tag attached to every Mvx error log written by this class.
		/// </summary>
		private string MvxTraceTag
		{
			get
			{
				return "AutomatedTasksProcessServices";
			}
		}

		/// <summary>
		/// Only the launch path marks deep links as ready; foregrounding alone leaves the state
		/// unchanged.
		/// </summary>
		public void RunAutomatedBlockingTasksForLaunchOnly()
		{
			_deepLinkProcessService.LogicState = DeepLinkLogicState.ReadyForDeepLinks;
		}

		public void RunAutomatedBlockingTasksForLaunchAndForegrounding()
		{
			// This opens the update phase that FinishAppUpdatePhase closes at the end of
			// RunAutomatedAsyncTasksForLaunchAndForegrounding.
			_appVersionService.BeginAppUpdatePhase();
			if (_appVersionService.HasApplicationBeenUpdated())
			{
				// a new version has been launched
				// set what's new popup and rating settings to unshown
				_whatsNewService.SetWhatsNewPopupShown(false);
				_ratingProcessService.ResetRatingUiTriggers();
			}

			// This is counted on every launch and every foregrounding, whether or not an update
			// was detected.
			_usageProcessService.CountAppLaunchAndForegrounding();
		}

		public async Task RunAutomatedAsyncTasksForLaunchAndForegrounding()
		{
			// If an update is required, the method returns before any other step. Tokens,
			// favorites and notifications are skipped, IsFreshInstallation stays set and
			// FinishAppUpdatePhase is not called.
			var isAppUpdateRequired = await _appVersionService.IsApplicationUpdateRequired();
			if (isAppUpdateRequired)
			{
				return;
			}
			await RefreshAuthenticationTokens().ConfigureAwait(false);
			_favoriteRecipesSynchronizationService.SynchronizeFavoriteRecipes();
			// Building the list calls both methods, which starts both tasks at once, so they run
			// concurrently. The await below only observes their completion.
			var automatedTasks = GetAutomatedTasks();
			if (automatedTasks != null && automatedTasks.Count > 0)
			{
				// Errors are logged and swallowed, so the remaining steps still run when a
				// notification task fails.
				await SafelyAwaitCompletionOfTasks(automatedTasks, "executing automated tasks for launch and foregrounding")
					.ConfigureAwait(false);
			}
			// The flag is cleared only after the notification tasks have been created and awaited.
			// The Android check reads IsFreshInstallation while its task is being created, so it
			// still sees the fresh install on the first run.
			_userPreferencesDataService.IsFreshInstallation = false;
			_appVersionService.FinishAppUpdatePhase();
		}

		/// <summary>
		/// Backgrounding only trims the file cache; any exception is logged rather than propagated.
		/// </summary>
		public async Task RunAutomatedAsyncTasksForBackgrounding()
		{
			try
			{
				await TrimFileCache();
			}
			catch (Exception e)
			{
				Mvx.TaggedError(MvxTraceTag, "An exception occurred while executing automated tasks for backgrounding: " +
				e.Message);
			}
		}

		/// <summary>
		/// Neither task checks for iOS itself. The first is limited by the permission state, and
		/// the second returns early on any platform other than Android.
		/// </summary>
		private IList<Task> GetAutomatedTasks()
		{
			return new List<Task>
			{
				RegisterForProvisionalNotificationsIfNecessaryForIOS(),
				SetAllNotificationSettingsEnabledIfNessessaryForAndroid()
			};
		}

		/// <summary>
		/// The notification permission is requested only while its status is Undetermined. All
		/// settings are enabled only when the request comes back Provisional; any other result
		/// leaves the settings untouched.
		/// </summary>
		private async Task RegisterForProvisionalNotificationsIfNecessaryForIOS()
		{
			var initialStatus = await _permissionService.GetPermissionStatus(NMPermission.Notifications);
			if (initialStatus != NMPermissionStatus.Undetermined)
			{
				return;
			}
			var requestResult = await _permissionService.RequestPermission(NMPermission.Notifications);
			if (requestResult != NMPermissionStatus.Provisional)
			{
				return;
			}
			await SetAllNotificationSettingsEnabled();
		}

		/// <summary>
		/// The platform comes from INMDeviceInfoService resolved through the Mvx container. All
		/// settings are enabled only on Android and only during a fresh installation.
		/// </summary>
		private async Task SetAllNotificationSettingsEnabledIfNessessaryForAndroid()
		{
			var platform = Mvx.Resolve<QuasaDex.Misc.Core.Device.INMDeviceInfoService>().Platform;
			if (platform != QuasaDex.Misc.Core.NMPlatform.Android)
			{
				return;
			}
			if (_userPreferencesDataService.IsFreshInstallation)
			{
				await SetAllNotificationSettingsEnabled();
			}
		}

		/// <summary>
		/// Enables every setting in the fetched list and saves the whole list back. Only after that
		/// save does it ask the push service to update its registration if necessary.
		/// </summary>
		private async Task SetAllNotificationSettingsEnabled()
		{
			var notificationSettings = await _notificationProcessService.GetNotificationSettings();
			foreach (var setting in notificationSettings)
			{
				setting.IsEnabled = true;
			}
			await _notificationProcessService.UpdateNotificationSettings(notificationSettings);
			await _pushNotificationService.UpdateRegistrationIfNecessary();
		}

		/// <summary>
		/// Any exception from the tasks is caught and logged, never rethrown. An AggregateException
		/// logs how many inner exceptions it holds, and any other exception logs its message.
		/// descriptionInCaseOfError fills the "while ..." part of the log text.
		/// </summary>
		private async Task SafelyAwaitCompletionOfTasks (IList<Task> tasksToAwait, string descriptionInCaseOfError = 
		"")
		{
			try
			{
				await Task.WhenAll (tasksToAwait).ConfigureAwait (false);
			}
			catch (AggregateException ae)
			{
				if (ae.InnerExceptions != null && ae.InnerExceptions.Count > 0)
				{
					Mvx.TaggedError (MvxTraceTag, string.Format ("{0} exceptions occurred while {1}.",
						ae.InnerExceptions.Count, descriptionInCaseOfError));
				}
				else
				{
					Mvx.TaggedError (MvxTraceTag, "Exceptions occurred while " + descriptionInCaseOfError +
					", but InnerExceptions was null or empty.");
				}
			}
			catch (Exception e)
			{
				Mvx.TaggedError (MvxTraceTag, "An exception occurred while " + descriptionInCaseOfError + ": " + 
				e.Message);
			}
		}

		/// <summary>
		/// The cache trim is started on the thread pool.
		/// </summary>
		private Task TrimFileCache()
		{
			return Task.Run(() =>
				{
					_fileCacheService.TrimAsync().ConfigureAwait(false);
				});
		}

		/// <summary>
		/// This is called from the constructor, and each call adds another handler. The handler
		/// syncs recipe notes only when availability changes to reachable and an IMvxViewDispatcher
		/// resolves from the container; losing the connection does nothing.
		/// </summary>
		public void InitializeNetworkConnectionMonitoring()
		{
			_reachabilityService.InternetConnectionAvailabilityChanged += (sender, reachable) =>
			{
				if (Mvx.TryResolve(out IMvxViewDispatcher dispatcher))
				{
					if (reachable)
					{
						// synchronize recipe details asynchronously
						_recipesDetailsNotesSynchronizationService.SynchronizeRecipeDetailsNotes();
					}
				}
			};
		}
	}
}
