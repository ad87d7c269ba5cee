using System;
using System.Threading.Tasks;
using MvvmCross.Platform;
using QuasaDex.Network.Core.Reachability;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    /// <summary>
    /// Checks that the backend's minimum version does not exceed the version this app supports,
    /// allowing only one check at a time and caching the last result.
    /// </summary>
    public class BackendCompatibilityProcessService : IBackendCompatibilityProcessService
    {
        private readonly INMReachabilityService _reachabilityService;
        private readonly IVersionBackendService _versionBackendService;
        private readonly IConfigurationService _configurationService;

        // task (will be set if ensure-compatibility-task is currently processed)
        private TaskCompletionSource<object> _ensureBackendIsCompatibleTcs;
        private object _ensureBackendIsCompatibleTcsLock;

        // last compatibility check failed (true = failed, false = successful, null = unknown, e.g. no check yet)
        private bool? _lastCompatibilityCheckFailed;

        // last compatibility error message
        private string _lastCompatibilityCheckFailedMessage = String.Empty;

        public BackendCompatibilityProcessService(INMReachabilityService reachabilityService, IVersionBackendService versionBackendService, IConfigurationService configurationService)
        {
            _reachabilityService = reachabilityService;
            _versionBackendService = versionBackendService;
            _configurationService = configurationService;

            _ensureBackendIsCompatibleTcsLock = new Object();
        }

        /* Helpers */
        private string MvxTraceTag
        { 
            get 
            {
                return "BackendCompatibilityProcessService"; 
            }
        }

        /* Implementation (IBackendCompatibilityProcessService) */
        public async Task EnsureBackendIsCompatible(bool useLastResultIfAvailable = true)
        {
            // get and check task
            bool isNewTask;
            // Concurrent callers share the first caller's task, so only one request is made; they
            // also share its result, whatever their own useLastResultIfAvailable was.
            var ensureBackendIsCompatibleTcs = GetOrCreateEnsureBackendIsCompatibleTcs(out isNewTask);
            if (!isNewTask)
            {
                // if current task is already processing, we do NOT create a new one but await the current one (never to tasks in parallel)
                await ensureBackendIsCompatibleTcs.Task.ConfigureAwait(false);
                
                return;
            }

            try
            {
                // Only a check that ran (not one skipped offline) is remembered as successful.
                if (await EnsureBackendIsCompatibleInternal(useLastResultIfAvailable).ConfigureAwait(false))
                {
                    _lastCompatibilityCheckFailed = false;
                }
                // The shared task is completed in every path, so waiting callers are always released.
                ensureBackendIsCompatibleTcs.SetResult(null);
            }
            catch (Exception e) when (e is BackendIncompatibleException || e is BackendException)
            {
                // Only an incompatible backend is remembered as failed; after a backend error the
                // next call checks again. Both reach the caller; any other error counts as a
                // compatible backend.
                _lastCompatibilityCheckFailed = e is BackendIncompatibleException ? true : (bool?)null;
                ensureBackendIsCompatibleTcs.SetException(e);
                throw;
            }
            catch (OperationCanceledException)
            {
                // ignore silently
                ensureBackendIsCompatibleTcs.SetCanceled();
                throw;
            }
            catch (Exception e)
            {
                // ignore silently (handle fail as compatible)
                Mvx.TaggedError(MvxTraceTag, "Failed to check backend-compatibility (assuming compatible backend): " + e.Message);
                _lastCompatibilityCheckFailed = false;
                ensureBackendIsCompatibleTcs.SetResult(null);
            }
            finally
            {
                // Cleared after completion so the next call starts a new check instead of awaiting
                // a finished task.
                ResetEnsureBackendIsCompatibleTcs();
            }
        }

        /// <summary>
        /// Returns false when nothing was checked (offline), true when the backend counts as
        /// compatible; throws otherwise.
        /// </summary>
        private async Task<bool> EnsureBackendIsCompatibleInternal(bool useLastResultIfAvailable)
        {
            // do not process request if there is no internet connection
            if (!await _reachabilityService.IsInternetConnectionAvailableAsync().ConfigureAwait(false))
            {
                // Offline returns without throwing and without a result for a later cached lookup.
                return false;
            }

            // use last result?
            if (useLastResultIfAvailable && _lastCompatibilityCheckFailed != null)
            {
                // A cached failure is rethrown with the stored message, so repeat calls skip the
                // network.
                if ((bool)_lastCompatibilityCheckFailed)
                {
                    // reuse last compatibility failed exception
                    throw new BackendIncompatibleException(_lastCompatibilityCheckFailedMessage);
                }

                // successful
                return true;
            }

            // get min required version of the soa
            Version soaMinRequiredVersion = null;
            try
            {
                // A response without a minimum version gives null here and ends the check as
                // compatible.
                soaMinRequiredVersion = (await _versionBackendService.GetSoaVersionInformation().ConfigureAwait(false)).MinimumVersion.ToVersion();
            }
            catch (BackendException)
            {
                // abort processing in case of backend-specific errors
                throw;
            }
            catch (Exception e)
            {
                // log silently and abort here
                Mvx.TaggedError(MvxTraceTag, "Failed to get version information for SOA: " + e.Message);
                Mvx.TaggedWarning(MvxTraceTag, "Aborting check for compatibility to backend.");
                return true;
            }

            // do nothing if min required version could not be retrieved
            if (soaMinRequiredVersion == null)
            {
                return true;
            }

            // convert the current supported soa version
            Version currentlySupportedSoaVersion = _configurationService.SoaSupportedVersion.ToVersion();
            if (currentlySupportedSoaVersion == null)
            {
                // With no supported version configured, the backend counts as compatible.
                return true;
            }

            // Version comparison is per component, e.g. supported 2.3 against minimum 2.10 is
            // lower and fails.
            if (currentlySupportedSoaVersion < soaMinRequiredVersion)
            {
                string message = String.Format("The app supports backend version up to {0}, but the minimum required version is {1}", currentlySupportedSoaVersion, soaMinRequiredVersion);

                // Stored before throwing so a cached failure can rethrow the same text.
                _lastCompatibilityCheckFailedMessage = message;

                throw new BackendIncompatibleException(message);
            }

            return true;
        }

        private TaskCompletionSource<object> GetOrCreateEnsureBackendIsCompatibleTcs(out bool hasBeenCreated)
        {
            // The lock makes check-and-create atomic, so exactly one caller sees hasBeenCreated as
            // true.
            lock (_ensureBackendIsCompatibleTcsLock)
            {
                // create together with task and first step, do not create a task if task is already in progress
                hasBeenCreated = false;
                if (_ensureBackendIsCompatibleTcs == null)
                {
                    _ensureBackendIsCompatibleTcs = new TaskCompletionSource<object>();
                    hasBeenCreated = true;
                }

                return _ensureBackendIsCompatibleTcs;
            }
        }

        private void ResetEnsureBackendIsCompatibleTcs()
        {
            lock (_ensureBackendIsCompatibleTcsLock)
            {
                _ensureBackendIsCompatibleTcs = null;
            }
        }
    }
}
