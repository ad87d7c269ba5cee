using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Rating happens in the Play Store, so the app's store page is opened outside the app.
    /// </summary>
    public class RateAppService : IRateAppService
    {
        private readonly IUrlHelperService _urlHelperService;
        private readonly IConfigurationService _configurationService;

        public RateAppService(IUrlHelperService urlHelperService, IConfigurationService configurationService)
        {
            _urlHelperService = urlHelperService;
            _configurationService = configurationService;
        }

        public void RateApp()
        {
            _urlHelperService.OpenUrl(_configurationService.PlayStoreUrl);
        }
    }
}
