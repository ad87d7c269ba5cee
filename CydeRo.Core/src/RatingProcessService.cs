/*
 * Decides when to show the rating prompt and forwards the prompt's feedback and store-rating
 * actions. ShowRatingUiIfNecessary reads the shown count and last-shown time from user preferences
 * and the launch/foreground count from the usage service. It shows RatingViewModel only when fewer
 * than three prompts have been shown, at least ten launches or foregroundings are counted, and
 * more than five days have passed or none is recorded. It then bumps the count and stamps the
 * time. The reset methods clear some or all of these inputs.
 */
using MvvmCross.Core.ViewModels;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;
using System;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public class RatingProcessService : MvxNavigatingObject, IRatingProcessService
    {
        private const int MinNumOfLaunchAndForegroundingBeforeShowingRatingUIAgain = 10;
        private const int MaxNumOfTimesToShowRatingUI = 3;
        private const int MinNumOfDaysBeforeShowingRatingUIAgain = 5;

        private readonly IMailService _mailService;
        private readonly IRateAppService _rateAppService;
        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly IUsageProcessService _usageProcessService;
        private readonly IUserPreferencesDataService _userPreferencesDataService;

        /// <summary>
        /// Both strings are looked up again on each access; Android gets the droid subject, and
        /// every other platform gets the iOS one.
        /// </summary>
        private string Email => NMResources.GetString("RatingFeedbackEmail");
        private string Subject => NMResources.GetString(_deviceInfoService.Platform == NMPlatform.Android ? "RatingFeedbackDroidSubject" : "RatingFeedbackIOSSubject");

        public RatingProcessService(IMailService mailService, IRateAppService rateAppService, INMDeviceInfoService deviceInfoService, IUsageProcessService usageProcessService, IUserPreferencesDataService userPreferencesDataService)
        {
            _mailService = mailService;
            _rateAppService = rateAppService;
            _deviceInfoService = deviceInfoService;
            _usageProcessService = usageProcessService;
            _userPreferencesDataService = userPreferencesDataService;
        }

        public Task ShowRatingUiIfNecessary()
        {
            if (_userPreferencesDataService.NumberOfTimesShownRatingUI >= MaxNumOfTimesToShowRatingUI)
            {
                // The work is synchronous, so an already completed task is returned on every path.
                return Task.FromResult(true);
            }

            // The counter is not reset here, so after five more days the prompt can show again
            // without ten new launches unless a reset method has run.
            var hasBeenInBackgroundForMoreThanTenTimes = _usageProcessService.GetAppLaunchAndForegroundingCount() >= MinNumOfLaunchAndForegroundingBeforeShowingRatingUIAgain;

            var hasBeenAtLeastFiveDaysSinceShowingRatingUI = false;
            var dayLastShownRatingUI = _userPreferencesDataService.DayLastShownRatingUI;

            if (dayLastShownRatingUI.HasValue)
            {
                var currentDay = DateTime.UtcNow;

                var fiveDaysAfterLastShownRatingUI = dayLastShownRatingUI?.AddDays(MinNumOfDaysBeforeShowingRatingUIAgain);

                // The comparison is strict: exactly five days after the last showing does not
                // qualify yet.
                if (currentDay > fiveDaysAfterLastShownRatingUI)
                {
                    hasBeenAtLeastFiveDaysSinceShowingRatingUI = true;
                }
            }
            else
            {
                hasBeenAtLeastFiveDaysSinceShowingRatingUI = true;
            }

            if (hasBeenInBackgroundForMoreThanTenTimes && hasBeenAtLeastFiveDaysSinceShowingRatingUI)
            {
                // Count and time are persisted before navigation, so the prompt counts as shown
                // even if it never appears.
                _userPreferencesDataService.NumberOfTimesShownRatingUI = _userPreferencesDataService.NumberOfTimesShownRatingUI + 1;
                _userPreferencesDataService.DayLastShownRatingUI = DateTime.UtcNow;

                ShowViewModel<RatingViewModel>();
            }

            return Task.FromResult(true);
        }

        public void GiveFeedback(Action completionHandler)
        {
            _mailService.SendEmail(Email, Subject, completionHandler);
        }

        public void RateAppOnStore()
        {
            _rateAppService.RateApp();
        }

        public void ResetRatingUiTriggers()
        {
            // Clears the counter, shown count and last date, so the prompt becomes eligible for up
            // to three more showings as if never shown.
            _usageProcessService.ResetAppLaunchAndForegroundingCount();
            ResetPreConditionsForShowingRatingUI();
        }

        public void ResetRatingLimits()
        {
            // Only the launch counter is cleared; the shown count and last-shown date stay, so the
            // three-prompt cap and the five-day wait still apply.
            _usageProcessService.ResetAppLaunchAndForegroundingCount();
        }

        private void ResetPreConditionsForShowingRatingUI()
        {
            _userPreferencesDataService.NumberOfTimesShownRatingUI = 0;
            _userPreferencesDataService.DayLastShownRatingUI = null;
        }
    }
}
