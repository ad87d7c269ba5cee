/*
 * Makes MvvmCross load the File plugin's PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace CydeRo.UI.Droid.Bootstrap
{
    public class FilePluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.File.PluginLoader>
    {
    }
}
