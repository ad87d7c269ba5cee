/*
 * Has MvvmCross bootstrapping load the QuasaDex.Misc PluginLoader through the generic base class.
 */
namespace CydeRo.UI.Droid.Bootstrap
{
    using MvvmCross.Platform.Plugins;
    using QuasaDex.Misc;

    public class QuasaDexMiscPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
