/*
 * Makes MvvmCross load the Messenger plugin's PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace CydeRo.UI.Droid.Bootstrap
{
    public class MessengerPluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
    {
    }
}
