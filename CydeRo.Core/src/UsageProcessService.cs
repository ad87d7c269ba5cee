/*
 * Keeps the app launch-and-foregrounding counter in user preferences, incrementing, reading and
 * resetting it through IUserPreferencesDataService, so it lasts as long as that service keeps it.
 * RatingProcessService reads this count to decide whether to show its prompt, and its reset
 * methods clear it.
 */
namespace CydeRo.Core
{
    public class UsageProcessService : IUsageProcessService
    {
        private readonly IUserPreferencesDataService _userPreferencesDataService;

        public UsageProcessService(IUserPreferencesDataService userPreferencesDataService)
        {
            _userPreferencesDataService = userPreferencesDataService;
        }

        public void CountAppLaunchAndForegrounding()
        {
            _userPreferencesDataService.AppLaunchAndForegroundingCount = _userPreferencesDataService.AppLaunchAndForegroundingCount + 1;
        }

        public int GetAppLaunchAndForegroundingCount()
        {
            return _userPreferencesDataService.AppLaunchAndForegroundingCount;
        }

        public void ResetAppLaunchAndForegroundingCount()
        {
            _userPreferencesDataService.AppLaunchAndForegroundingCount = 0;
        }
    }
}
