/*
 * Checks and requests Android runtime permissions and reports the outcome for each permission. A
 * request first reads the current grant state. On API 23 and later, anything not yet granted is
 * registered as an open request under a random code and passed to
 * ActivityCompat.RequestPermissions, and later callers asking for the same permission set join
 * that open request. The result arrives as an NMPermissionRequestResultMessage through the
 * messenger, is matched by request code and written into the stored PermissionResponse. It is then
 * persisted and handed to every waiting callback. Default shared preferences remember which
 * permissions were ever requested and their last result, and CanGetPermission reads both.
 */
using Android.App;
using Android.OS;
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform;
using Android.Preferences;
using AndroidX.Core.App;
using MvvmCross.Platform.Droid;
using System.Threading.Tasks;
using MvvmCross.Plugins.Messenger;
using AndroidX.Core.Content;

namespace QuasaDex.Core.Droid
{
    /// <summary>
    /// Holds one PermissionResult per requested permission, in request order; the same instance is
    /// updated in place when the system result arrives.
    /// </summary>
    public class PermissionResponse
    {
        public List<PermissionResult> PermissionResults { get; private set; }

        public PermissionResponse()
        {
            PermissionResults = new List<PermissionResult>();
        }

        /// <summary>
        /// All() on an empty list is true, so a response for zero permissions counts as all
        /// granted.
        /// </summary>
        public bool IsAllGranted => PermissionResults?.All(p => p.IsGranted) == true;

        public IList<string> GetDeniedPermissions()
        {
            if (PermissionResults == null)
                return new List<string>();

            return PermissionResults.Where(x => !x.IsGranted).Select(x => x.PermissionName).ToList();
        }

        public IList<string> GetGrantedPermissions()
        {
            if (PermissionResults == null)
                return new List<string>();

            return PermissionResults.Where(x => x.IsGranted).Select(x => x.PermissionName).ToList();
        }
    }

    public class PermissionResult
    {
        public string PermissionName { get; private set; }

        public bool IsGranted { get; set; }

        public PermissionResult(string permissionName, bool isGranted)
        {
            PermissionName = permissionName;
            IsGranted = isGranted;
        }
    }

    public class NMNativeRuntimePermissionsService : INMNativeRuntimePermissionsService
    {
        /// <summary>
        /// Prefixes the last-known-grant key, keeping it apart from the "was requested" flag, which
        /// is stored under the bare permission name.
        /// </summary>
        private const string LastKnownResultKeyPrefix = "quasadex.lastpermissionstatus:";

        private readonly Android.Content.Context _applicationContext;
        private readonly Random _requestCodeRandomizer = new Random();
        /// <summary>
        /// Requests still waiting for a system result; an entry is removed only when a message with
        /// its code is handled.
        /// </summary>
        private readonly IList<PermissionRequest> _openRequests = new List<PermissionRequest>();

        private Activity CurrentActivity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
        /// <summary>
        /// Below API 23 (M) permissions are granted at install time, so no runtime dialog is shown.
        /// </summary>
        private bool AreRuntimePermissionsSupported => Build.VERSION.SdkInt >= BuildVersionCodes.M;

        public NMNativeRuntimePermissionsService(IMvxMessenger messenger, IMvxAndroidGlobals androidGlobals)
        {
            _applicationContext = androidGlobals.ApplicationContext;

            // A strong reference keeps the subscription alive for the service's lifetime; with a
            // weak one the handler could be collected and results would be lost.
            messenger.Subscribe<NMPermissionRequestResultMessage>(OnPermissionRequestResultMessage, MvxReference.Strong);
        }

        /// <summary>
        /// Returns true when the permission is granted, or the activity should show a rationale, or
        /// it was never requested before, or the last stored result was a grant. Only when none of
        /// these holds does it count as unobtainable, which NMPermissionService reports as Denied.
        /// </summary>
        public bool CanGetPermission(string permission)
        {
            return ContextCompat.CheckSelfPermission(_applicationContext, permission) == Android.Content.PM.Permission.Granted
                || CurrentActivity.ShouldShowRequestPermissionRationale(permission)
                || HasNeverRequestedPermission(permission)
                || WasGrantedLastTime(permission);
        }

        public bool CanGetPermissions(string[] permissions)
        {
            // For an empty array this is true, since All() holds vacuously.
            return permissions.All(androidPermission => CanGetPermission(androidPermission));
        }

        public PermissionResponse GetCurrentPermissionsStatus(string[] permissions)
        {
            if (permissions == null)
                return null;

            return CreatePermissionResponseForCurrentPermissionStatus(permissions);
        }

        public Task<PermissionResponse> RequestPermissions(string[] permissions)
        {
            var permissionTaskCompletionSource = new TaskCompletionSource<PermissionResponse>();

            // Turns the callback into a Task: it completes when the callback runs, either at once
            // or after the system result message.
            RequestPermissions(permissions, response => { permissionTaskCompletionSource.SetResult(response); });
            return permissionTaskCompletionSource.Task;
        }

        void RequestPermissions(string[] permissions, Action<PermissionResponse> action)
        {
            if (CurrentActivity == null || CurrentActivity.IsFinishing || permissions == null)
                return;
          
            var permissionResponse = CreatePermissionResponseForCurrentPermissionStatus(permissions);

            // A dialog is needed only when something is missing and runtime permissions exist.
            // Otherwise the else branch answers straight away with the current status, for example
            // everything granted, or pre-M where the current status is final.
            if (!permissionResponse.IsAllGranted && AreRuntimePermissionsSupported)
            {
                // Matching uses SequenceEqual, so { A, B } joins an open { A, B } request but not
                // { B, A }; a joining caller gets the same shared Response.
                if (TryGetPermissionRequestForPermissions(permissions, out PermissionRequest permissionRequest))
                {
                    permissionRequest.ResponseActions.Add(action);
                }
                else
                {
                    permissionRequest = CreateAndAddPermissionRequest(permissions, permissionResponse);
                    permissionRequest.ResponseActions.Add(action);

                    // Only permissions not already granted go to the system dialog; granted ones
                    // stay true in the response and are not marked as requested.
                    var deniedPermissions = permissionResponse.GetDeniedPermissions();
                    foreach (var deniedPermission in deniedPermissions)
                    {
                        MarkPermissionAsRequested(deniedPermission);
                    }
                    ActivityCompat.RequestPermissions(CurrentActivity, deniedPermissions.ToArray(), permissionRequest.RequestCode);
                }

            }
            else
            {
                action?.Invoke(permissionResponse);
            }
        }

        void OnPermissionRequestResultMessage(NMPermissionRequestResultMessage message)
        {
            // Results with a code that has no open request are ignored.
            if (TryGetPermissionRequestForPermissions(message.RequestCode, out PermissionRequest permissionRequest))
            {
                var permissionResults = new List<PermissionResult>();

                for (var i = 0; i < message.Permissions.Length; i++)
                {
                    var permission = message.Permissions[i];
                    var isGranted = message.GrantResults[i] == Android.Content.PM.Permission.Granted;

                    // Permissions the message reports but the request never contained are skipped,
                    // and stored entries missing from the message keep their earlier value.
                    var permissionResult = permissionRequest.Response.PermissionResults.FirstOrDefault(x => x.PermissionName.Equals(permission));
                    if (permissionResult != null)
                    {
                        permissionResult.IsGranted = isGranted;
                        permissionResults.Add(permissionResult);
                    }
                }

                // Only permissions that came back in the message are persisted as last known
                // results.
                UpdatePermissionsLastKnownResponse(permissionResults);
                // Removed before the callbacks run, so a callback that requests the same set again
                // starts a new request instead of joining this finished one.
                RemovePermissionRequest(permissionRequest);

                // Iterates over a copy, so a callback that changes ResponseActions cannot break
                // the loop.
                foreach (var responseAction in permissionRequest.ResponseActions.ToList())
                {
                    responseAction(permissionRequest.Response);
                }
            }
        }

        PermissionResponse CreatePermissionResponseForCurrentPermissionStatus(string[] permissions)
        {
            var permissionResponse = new PermissionResponse();
            foreach (var permission in permissions)
            {
                var isCurrentlyGranted = ContextCompat.CheckSelfPermission(_applicationContext, permission) == Android.Content.PM.Permission.Granted;
                permissionResponse.PermissionResults.Add(new PermissionResult(permission, isCurrentlyGranted));
            }
            return permissionResponse;
        }

        class PermissionRequest
        {
            public PermissionRequest(int requestCode, string[] requestedPermissions, PermissionResponse response)
            {
                RequestCode = requestCode;
                RequestedPermissions = requestedPermissions;
                Response = response;
                ResponseActions = new List<Action<PermissionResponse>>();
            }

            public int RequestCode { get; private set; }

            public string[] RequestedPermissions { get; private set; }

            public PermissionResponse Response { get; private set; }

            public IList<Action<PermissionResponse>> ResponseActions { get; private set; }
        }

        int GetUniqueRequestCode()
        {
            int requestCode;
            do
            {
                // Next(ushort.MaxValue) yields 0 to 65534, keeping codes within 16 bits; the loop
                // redraws until no open request uses the code.
                requestCode = _requestCodeRandomizer.Next(ushort.MaxValue);
            }
            while (_openRequests.Any(x => x.RequestCode == requestCode));

            return requestCode;
        }

        PermissionRequest CreateAndAddPermissionRequest(string[] permissions, PermissionResponse permissionResponse)
        {
            var requestCode = GetUniqueRequestCode();
            var permissionRequest = new PermissionRequest(requestCode, permissions, permissionResponse);
            _openRequests.Add(permissionRequest);

            return permissionRequest;
        }

        bool TryGetPermissionRequestForPermissions(int requestCode, out PermissionRequest permissionRequest)
        {
            permissionRequest = _openRequests.FirstOrDefault(x => x.RequestCode == requestCode);
            return permissionRequest != null;
        }

        bool TryGetPermissionRequestForPermissions(string[] permissions, out PermissionRequest permissionRequest)
        {
            permissionRequest = _openRequests.FirstOrDefault(x => x.RequestedPermissions.SequenceEqual(permissions));
            return permissionRequest != null;
        }

        void RemovePermissionRequest(PermissionRequest permissionRequest)
        {
            _openRequests.Remove(permissionRequest);
        }

        bool HasNeverRequestedPermission(string permission)
        {
            // Reads the flag stored under the bare permission name; an absent key defaults to
            // false, meaning never requested.
            var preferences = PreferenceManager.GetDefaultSharedPreferences(_applicationContext);
            var wasRequested = preferences.GetBoolean(permission, false);
            return !wasRequested;
        }

        void MarkPermissionAsRequested(string permission)
        {
            var editor = PreferenceManager.GetDefaultSharedPreferences(_applicationContext).Edit();
            editor.PutBoolean(permission, true);
            // Commit writes synchronously, so the flag is stored before the system dialog is
            // shown.
            editor.Commit();
        }

        bool WasGrantedLastTime(string permission)
        {
            var preferences = PreferenceManager.GetDefaultSharedPreferences(_applicationContext);
            // An absent key defaults to false, so a permission with no stored result is not
            // treated as previously granted.
            var wasGranted = preferences.GetBoolean(LastKnownResultKeyPrefix + permission, false);
            return wasGranted;
        }

        void UpdatePermissionsLastKnownResponse(List<PermissionResult> results)
        {
            var editor = PreferenceManager.GetDefaultSharedPreferences(_applicationContext).Edit();
            foreach (var permissionResult in results)
            {
                editor.PutBoolean(LastKnownResultKeyPrefix + permissionResult.PermissionName, permissionResult.IsGranted);
            }
            editor.Commit();
        }
    }
}
