using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.LazyLoading.Core;

namespace QuasaDex.LazyLoading
{
    /// <summary>
    /// Resolved by MvvmCross's plugin manager, which loads the platform adaptation registered for
    /// this loader.
    /// </summary>
    public class PluginLoader
        : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance
            = new PluginLoader();

        /// <summary>
        /// Needs an IMvxPluginManager already registered with Mvx, or Resolve fails.
        /// </summary>
        public void EnsureLoaded()
        {
            var manager = Mvx.Resolve<IMvxPluginManager>();
            manager.EnsurePlatformAdaptionLoaded<PluginLoader>();
        }
    }
}

namespace QuasaDex.LazyLoading.Droid
{
    /// <summary>
    /// Registers the framework's image downloader; an app may register its own in its place.
    /// </summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.LazyConstructAndRegisterSingleton<INMImageDownloadingService, NMImageDownloadingService>();
        }
    }
}
