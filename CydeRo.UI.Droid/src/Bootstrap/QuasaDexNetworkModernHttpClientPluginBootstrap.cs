using MvvmCross.Platform.Plugins;
using QuasaDex.Network.ModernHttpClient;

namespace CydeRo.UI.Droid.Bootstrap
{
    /// <summary>
    /// Registers the PluginLoader from QuasaDex.Network.ModernHttpClient for setup.
    /// </summary>
    public class QuasaDexNetworkModernHttpClientPluginBootstrap
        : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
