/*
 * Maps the app's NMPermission values to Android manifest permissions and converts native
 * permission responses into NMPermissionStatus. Status checks read the current grant state.
 * Requests await INMNativeRuntimePermissionsService. Both then collapse the per-permission result
 * into Granted, Undetermined or Denied. BackgroundLocation is answered as NotApplicable before any
 * mapping. The extension method throws for any NMPermission it has no case for.
 */
using System;
using System.Threading.Tasks;
using QuasaDex.Core.Core;
using AndroidX.Core.Content;
using Android.Content.PM;
using Android;
using AndroidX.Core.App;
using Android.Provider;
using Android.Net;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform;

namespace QuasaDex.Core.Droid
{
    public class NMPermissionService : AbstractNMPermissionService
    {
        readonly INMNativeRuntimePermissionsService _nativeRuntimePermissionsService;

        private Activity CurrentActivity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

        public NMPermissionService(INMNativeRuntimePermissionsService nativeRuntimePermissionsService)
        {
            _nativeRuntimePermissionsService = nativeRuntimePermissionsService;
        }

        public override Task<NMPermissionStatus> GetPermissionStatus(NMPermission permission)
        {
            if (permission == NMPermission.BackgroundLocation)
                return Task.FromResult(NMPermissionStatus.NotApplicable);

            var androidPermissions = permission.GetRequiredAndroidPermissions();
            // An empty mapping, as for LocalNotification, needs nothing from the user and is
            // reported as Granted without asking the native service.
            if (androidPermissions.Length > 0)
            {
                var permissionResponse = _nativeRuntimePermissionsService.GetCurrentPermissionsStatus(androidPermissions);
                return Task.FromResult(GetPermissionStatusFromPermissionResponse(androidPermissions, permissionResponse));
            }
            else
            {
                return Task.FromResult(NMPermissionStatus.Granted);
            }
        }

        public override async Task<NMPermissionStatus> RequestPermission(NMPermission permission)
        {
            if (permission == NMPermission.BackgroundLocation)
                return NMPermissionStatus.NotApplicable;

            var androidPermissions = permission.GetRequiredAndroidPermissions();
            // For an empty mapping the native service answers immediately with an all-granted
            // response, so LocalNotification resolves to Granted here as well.
            var permissionResponse = await _nativeRuntimePermissionsService.RequestPermissions(androidPermissions);
            return GetPermissionStatusFromPermissionResponse(androidPermissions, permissionResponse);
        }

        public override bool CanOpenSystemSettings()
        {
            // Reports true only on API 23 and later, where runtime permissions can be changed from
            // the settings screen.
            if(Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                return true;
            }
            
            return false;
        }

        public override void OpenSystemSettings()
        {
            // Opens this app's details page in system settings, addressed by a package: URI built
            // from the application's package name.
            var intent = new Intent(
                Android.Provider.Settings.ActionApplicationDetailsSettings,
                Android.Net.Uri.Parse($"package:{Android.App.Application.Context.PackageName}"));
            CurrentActivity.StartActivity(intent);
        }

        /// <summary>
        /// Granted needs every permission granted; otherwise Undetermined if each one can still be
        /// obtained (see CanGetPermission), else Denied. Example: camera not granted but never
        /// requested gives Undetermined. A null response skips the first check.
        /// </summary>
        NMPermissionStatus GetPermissionStatusFromPermissionResponse(string[] androidPermissions, PermissionResponse permissionResponse)
        {
            if (permissionResponse != null && permissionResponse.IsAllGranted)
            {
                return NMPermissionStatus.Granted;
            }
            else if (_nativeRuntimePermissionsService.CanGetPermissions(androidPermissions))
            {
                return NMPermissionStatus.Undetermined;
            }

            return NMPermissionStatus.Denied;
        }
    }

    public static class NMPermissionExtensionMethods
    {
        public static string[] GetRequiredAndroidPermissions(this NMPermission permission)
        {
            switch (permission)
            {
                case NMPermission.Camera:
                    return new[] { global::Android.Manifest.Permission.Camera };
                case NMPermission.Microphone:
                    return new[] { global::Android.Manifest.Permission.RecordAudio };
                case NMPermission.LocalNotification:
                case NMPermission.BackgroundLocation:  // android handles background location permissions separate to runtime permissions
                    return new string[0];
                case NMPermission.SendNotification:
                case NMPermission.UpdateLocation:
                    return new[] { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation };
                case NMPermission.BackgroundFileTransfer:
                    return new[] { global::Android.Manifest.Permission.ReadExternalStorage, global::Android.Manifest.Permission.WriteExternalStorage };
                case NMPermission.MatchUserWithLabel:
                    return new[] { Manifest.Permission.AccessCoarseLocation };
                default:
                    // Reached for any NMPermission value without a case above; callers get an
                    // ArgumentException rather than an empty array.
                    throw new ArgumentException($"No Android permission configured for NMPermission {permission}", nameof(permission));
            }
        }
    }
}
