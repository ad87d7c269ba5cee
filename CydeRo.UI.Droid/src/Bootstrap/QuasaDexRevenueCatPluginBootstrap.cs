/*
 * Has MvvmCross bootstrapping load the QuasaDex.RevenueCat PluginLoader through the generic base
 * class.
 */
namespace CydeRo.UI.Droid.Bootstrap
{
    using MvvmCross.Platform.Plugins;
    using QuasaDex.RevenueCat;

    public class QuasaDexRevenueCatPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
