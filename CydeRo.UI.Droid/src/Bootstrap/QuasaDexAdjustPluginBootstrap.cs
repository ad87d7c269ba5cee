/*
 * Has MvvmCross bootstrapping load the QuasaDex.Adjust PluginLoader through the generic base
 * class.
 */
namespace CydeRo.UI.Droid.Bootstrap
{
    using MvvmCross.Platform.Plugins;
    using QuasaDex.Adjust;

    public class QuasaDexAdjustPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
