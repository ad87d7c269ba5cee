using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Data.Core.Caching;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Data.Core.UserPreferences;
using QuasaDex.Data.Sqlite;

namespace QuasaDex.Data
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

namespace QuasaDex.Data.Sqlite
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

namespace QuasaDex.Data.Droid
{
    /// <summary>
    /// Registers the services that keep the app's data: preferences in a file, the in-memory data
    /// container and the file cache.
    /// </summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.LazyConstructAndRegisterSingleton<INMUserPreferencesService, NMUserPreferencesService>();
            Mvx.LazyConstructAndRegisterSingleton<INMDataContainerService, NMDataContainerService>();
            Mvx.LazyConstructAndRegisterSingleton<INMFileCacheService, NMFileCacheService>();
        }
    }
}

namespace QuasaDex.Data.Sqlite.Droid
{
    /// <summary>
    /// Registers the SQLite database.
    /// </summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.LazyConstructAndRegisterSingleton<INMDatabaseService, NMDatabaseService>();
        }
    }
}
