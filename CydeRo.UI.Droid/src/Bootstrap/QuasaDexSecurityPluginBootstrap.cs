/*
 * Has MvvmCross bootstrapping load the QuasaDex.Security PluginLoader through the generic base
 * class.
 */
namespace CydeRo.UI.Droid.Bootstrap
{
    using MvvmCross.Platform.Plugins;
    using QuasaDex.Security;

    public class QuasaDexSecurityPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
