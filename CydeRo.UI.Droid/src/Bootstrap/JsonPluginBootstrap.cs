/*
 * Makes MvvmCross load the Json plugin's PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace CydeRo.UI.Droid.Bootstrap
{
    public class JsonPluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.Json.PluginLoader>
    {
    }
}
