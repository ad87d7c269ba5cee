using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// On Android the app's store page is its Play Store page, opened outside the app.
    /// </summary>
    public class AppStoreService : IAppStoreService
    {
        private readonly IUrlHelperService _urlHelperService;
        private readonly IConfigurationService _configurationService;

        public AppStoreService(IUrlHelperService urlHelperService, IConfigurationService configurationService)
        {
            _urlHelperService = urlHelperService;
            _configurationService = configurationService;
        }

        public void ShowCyvaVioAppInAppStore()
        {
            _urlHelperService.OpenUrl(_configurationService.PlayStoreUrl);
        }
    }
}
