/*
 * Gives the Security plugin a loader with no code of its own, and an Android plugin whose Load
 * registers the secure preferences service.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Security.Core.SecureStorage;

namespace QuasaDex.Security
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
    }
}

namespace QuasaDex.Security.Droid
{
    /// <summary>
    /// Registers the secure preferences.
    /// </summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            // The service, and its JSON file store, are built only at the first resolve; every
            // later resolve gets that one instance.
            Mvx.LazyConstructAndRegisterSingleton<INMSecureUserPreferencesService, NMSecureUserPreferencesService>();
        }
    }
}
