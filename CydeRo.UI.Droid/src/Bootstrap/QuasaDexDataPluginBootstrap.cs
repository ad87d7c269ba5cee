using MvvmCross.Platform.Plugins;
using QuasaDex.Data;

namespace CydeRo.UI.Droid.Bootstrap
{
    /// <summary>
    /// Registers the PluginLoader from QuasaDex.Data so it is loaded during setup.
    /// </summary>
    public class QuasaDexDataPluginBootstrap
        : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
