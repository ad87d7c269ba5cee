/*
 * Makes MvvmCross load the Color plugin's PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace CydeRo.UI.Droid.Bootstrap
{
    public class ColorPluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.Color.PluginLoader>
    {
    }
}
