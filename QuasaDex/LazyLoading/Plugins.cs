using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.LazyLoading.Core;

namespace QuasaDex.LazyLoading
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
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
