/*
 * Has MvvmCross bootstrapping load the QuasaDex.LazyLoading PluginLoader through the generic base
 * class.
 */
namespace CydeRo.UI.Droid.Bootstrap
{
    using MvvmCross.Platform.Plugins;
    using QuasaDex.LazyLoading;

    public class QuasaDexLazyLoadingPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
