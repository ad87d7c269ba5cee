using System.Threading.Tasks;
using MvvmCross.Platform;
using QuasaDex.Core.Core;
using QuasaDex.Misc.Core.App;

namespace CydeRo.Core
{
    /// <summary>
    /// Detects an installed app update by comparing the running version with the one stored by
    /// FinishAppUpdatePhase, and asks whether the backend now requires an update.
    /// </summary>
    public class AppVersionProcessService : AbstractProcessService, IAppVersionProcessService
    {
        private readonly INMAppInfoService _appInfoService;
        private readonly IUserPreferencesDataService _userPreferencesDataService;
        private readonly IBackendCompatibilityProcessService _backendCompatibilityProcessService;

        public AppVersionProcessService( INMAppInfoService appInfoService, IUserPreferencesDataService userPreferencesDataService, IBackendCompatibilityProcessService backendCompatibilityProcessService)
        {
            _appInfoService = appInfoService;
            _userPreferencesDataService = userPreferencesDataService;
            _backendCompatibilityProcessService = backendCompatibilityProcessService;
        }

        /* Helpers */
        private string MvxTraceTag
        {
            get
            {
                return "AppVersionProcessService";
            }
        }

        /* Implement IAppVersionProcessService */
        public bool HasApplicationBeenUpdated()
        {
            // determine current and stored version
            var currentVersion = _appInfoService.CurrentVersionName.ToVersion();
            // An unparseable version name counts as not updated, so no update handling runs.
            if (currentVersion == null)
            {
                Mvx.TaggedError(MvxTraceTag, "Failed to determine current version using INMAppInfoService, aborting...");
                return false;
            }

            var storedVersion = _userPreferencesDataService.CurrentStoredVersionNumberString.ToVersion();
            if (storedVersion == null)
            {
                Mvx.TaggedError(MvxTraceTag, "Failed to determine current stored version using IUserPreferencesDataService, aborting...");
                
                // return false even without any stored version set yet (this might be because the first load has not been completed yet)
                // this prevents a refresh to be called in such cases
                return false;
            }

             // perform a refresh if current version is higher than the already persisted one
            if (currentVersion > storedVersion)
            {
                return true;
            }

            // assume that app has NOT been updated
            return false;
        }

        public void BeginAppUpdatePhase()
        {
            // NO-OP
        }

        public void FinishAppUpdatePhase()
        {
            // persist that current app version as the lastly used one
            _userPreferencesDataService.CurrentStoredVersionNumberString = _appInfoService.CurrentVersionName;
        }

        /// <summary>
        /// Only an incompatible backend returns true; offline, timeouts and any other failure
        /// return false.
        /// </summary>
        public async Task<bool> IsApplicationUpdateRequired()
        {
            // if the app fails or cannot determine if update is required, return false (e.g. in cases of missing internet connection)
            try
            {
                // this will throw a BackendIncompatibleException if update is neccessary
                await _backendCompatibilityProcessService.EnsureBackendIsCompatible(false).ConfigureAwait(false);
                return false;
            }
            catch (BackendIncompatibleException)
            {
                // update required
                return true;
            }
            catch
            {
                // fail = no update required
                return false;
            }
        }
    }
}
