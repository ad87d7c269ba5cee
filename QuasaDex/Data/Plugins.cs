using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Data.Core.Caching;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Data.Core.UserPreferences;
using QuasaDex.Data.Sqlite;

namespace QuasaDex.Data
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
    }
}

namespace QuasaDex.Data.Sqlite
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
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
