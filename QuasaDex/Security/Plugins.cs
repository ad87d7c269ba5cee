using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Security.Core.SecureStorage;

namespace QuasaDex.Security
{
    /// <summary>
    /// Resolved by MvvmCross's plugin manager, which loads the platform adaptation registered for
    /// this loader.
    /// </summary>
    public class PluginLoader
        : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance
            = new PluginLoader();

        /// <summary>
        /// Needs an IMvxPluginManager already registered with Mvx, or Resolve fails.
        /// </summary>
        public void EnsureLoaded()
        {
            var manager = Mvx.Resolve<IMvxPluginManager>();
            manager.EnsurePlatformAdaptionLoaded<PluginLoader>();
        }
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
            Mvx.LazyConstructAndRegisterSingleton<INMSecureUserPreferencesService, NMSecureUserPreferencesService>();
        }
    }
}
