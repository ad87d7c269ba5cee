using MvvmCross.Platform.Plugins;
using QuasaDex.Network;

namespace CydeRo.UI.Droid.Bootstrap
{
    /// <summary>
    /// Registers the PluginLoader from QuasaDex.Network so it is loaded during setup.
    /// </summary>
    public class QuasaDexNetworkPluginBootstrap
        : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
