/*
 * Tracks one cooking-mode session plus persisted usage counters to tell the caller when to react
 * and when to trigger the notification prompt. StartedCookingMode must run first, since it sets
 * the start time and clears the last-step flag that DisplayedCookingModeStep updates and
 * EndedCookingMode reads.
 */
using System;

namespace CydeRo.Core
{
	public class RecipeCookingModeAnalyticsProcessService : IRecipeCookingModeAnalyticsProcessService
	{
		private readonly IUserPreferencesDataService _userPreferencesDataService;
		private readonly INotificationPermissionMotivationService _notificationPermissionMotivationService;
		private static readonly TimeSpan ThreeMinutes = new TimeSpan(0, 3, 0);
		private DateTime _cookingModeStarted;
		private bool _lastStepWasDisplayed;

		public RecipeCookingModeAnalyticsProcessService(IUserPreferencesDataService userPreferencesDataService, INotificationPermissionMotivationService notificationPermissionMotivationService)
		{			
			_userPreferencesDataService = userPreferencesDataService;
			_notificationPermissionMotivationService = notificationPermissionMotivationService;
		}

		public bool StartedCookingMode()
		{
			_cookingModeStarted = DateTime.UtcNow;
			_lastStepWasDisplayed = false;
			_userPreferencesDataService.NumberOfTimesCookingModeHasBeenOpened++;

			var hasUsedHitBySpoonFeature = _userPreferencesDataService.HasUsedHitBySpoonFeature;

			var didOpenCookingModeForTheFirstTime = _userPreferencesDataService.NumberOfTimesCookingModeHasBeenOpened == 1;
			var didOpenCookingModeForTheThirdTimeAndNeverUsedHitBySpoonFeature = _userPreferencesDataService.NumberOfTimesCookingModeHasBeenOpened == 3 && !hasUsedHitBySpoonFeature;
			var didOpenCookingModeForTheSixthTimeAndNeverUsedHitBySpoonFeature = _userPreferencesDataService.NumberOfTimesCookingModeHasBeenOpened == 6 && !hasUsedHitBySpoonFeature;

			// True on the first open, and on the third and sixth opens only if the spoon gesture
			// was never used; every other count returns false.
			return didOpenCookingModeForTheFirstTime || didOpenCookingModeForTheThirdTimeAndNeverUsedHitBySpoonFeature || didOpenCookingModeForTheSixthTimeAndNeverUsedHitBySpoonFeature;
		}

		public void DisplayedCookingModeStep(int step, int totalSteps)
		{
			// Steps are zero-based: with 5 steps, step 4 sets the flag, and moving back to step 3
			// clears it again.
			_lastStepWasDisplayed = step == totalSteps - 1;
		}

		public void DidUseHitBySpoonGesture()
		{
			_userPreferencesDataService.HasUsedHitBySpoonFeature = true;
		}

		public async void EndedCookingMode()
		{
			// Counts as a cooked recipe only if the session ended on its last step at least three
			// minutes after it started; callers cannot await this async void method.
			if (_lastStepWasDisplayed && DateTime.UtcNow - _cookingModeStarted >= ThreeMinutes)
			{
				await _notificationPermissionMotivationService.ShowNotificationPermissionMotivationAfterHavingCookedRecipeIfNecessary();
			}
		}
	}
}
