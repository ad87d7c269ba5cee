/*
 * Has MvvmCross bootstrapping load the QuasaDex.Core PluginLoader through the generic base class.
 */
namespace CydeRo.UI.Droid.Bootstrap
{
    using MvvmCross.Platform.Plugins;
    using QuasaDex.Core;

    public class QuasaDexCorePluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
