using MvvmCross.Platform.Plugins;
using QuasaDex.Data.Sqlite;

namespace CydeRo.UI.Droid.Bootstrap
{
    /// <summary>
    /// Registers the PluginLoader from QuasaDex.Data.Sqlite so it is loaded during setup.
    /// </summary>
    public class QuasaDexDataSqlitePluginBootstrap
        : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
