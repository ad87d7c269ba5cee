/*
 * Decides whether the what's-new popup should appear, using a stored preference flag that
 * SetWhatsNewPopupShown writes.
 */
using QuasaDex.Misc.Core.App;
using QuasaDex.Resources.Core;

namespace CydeRo.Core {
    public class WhatsNewService : IWhatsNewService {

        private readonly IUserPreferencesDataService _userPreferencesDataService;
        private readonly INMAppInfoService _appInfoService;

        public WhatsNewService(IUserPreferencesDataService userPreferencesDataService, INMAppInfoService appInfoService) {
            _userPreferencesDataService = userPreferencesDataService;
            _appInfoService = appInfoService;
        }

        public void SetWhatsNewPopupShown(bool hasShown) {
            _userPreferencesDataService.HasShownWhatsNewPopup = hasShown;
        }

        public bool ShouldShowWhatsNewPopup() {
            if(_appInfoService.CurrentVersionName.StartsWith("1.6.4")) {
                return false;
            }

            // Otherwise the popup is shown until the flag is set to true.
            return !_userPreferencesDataService.HasShownWhatsNewPopup;
        }
    }
}
