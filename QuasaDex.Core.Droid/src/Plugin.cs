/*
 * Registers the Android permission services with MvvmCross IoC when the plugin loads: the native
 * runtime service at once, and the general service on first resolve.
 */
using MvvmCross.Platform.Plugins;
using QuasaDex.Core.Core;

namespace QuasaDex.Core.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            MvvmCross.Platform.Mvx.ConstructAndRegisterSingleton<INMNativeRuntimePermissionsService, NMNativeRuntimePermissionsService>();
            MvvmCross.Platform.Mvx.LazyConstructAndRegisterSingleton<INMPermissionService, NMPermissionService>();
        }
    }
}
