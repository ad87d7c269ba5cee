/*
 * MvvmCross plugin loader exposed as a shared Instance; EnsureLoaded resolves the plugin manager
 * and asks it to load this plugin's platform adaptation.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace QuasaDex.Adjust
{
    public class PluginLoader
        : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance
            = new PluginLoader();

        public void EnsureLoaded()
        {
            var manager = Mvx.Resolve<IMvxPluginManager>();
            manager.EnsurePlatformAdaptionLoaded<PluginLoader>();
        }
    }
}
