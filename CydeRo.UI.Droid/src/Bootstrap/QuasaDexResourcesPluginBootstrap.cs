/*
 * Has MvvmCross bootstrapping load the QuasaDex.Resources PluginLoader through the generic base
 * class.
 */
namespace CydeRo.UI.Droid.Bootstrap
{
    using MvvmCross.Platform.Plugins;
    using QuasaDex.Resources;

    public class QuasaDexResourcesPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
