/*
 * Makes MvvmCross load the Sqlite plugin's PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace CydeRo.UI.Droid.Bootstrap
{
    public class SqlitePluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.Sqlite.PluginLoader>
    {
    }
}
