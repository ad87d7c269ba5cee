using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Network.Core.BasicAuth;
using QuasaDex.Network.Core.DataTransferMonitor;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;

namespace QuasaDex.Network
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

namespace QuasaDex.Network.ModernHttpClient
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

namespace QuasaDex.Network.Droid
{
    /// <summary>
    /// Registers reachability, the HttpClient pool, basic authentication and the data transfer
    /// monitor.
    /// </summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.LazyConstructAndRegisterSingleton<INMReachabilityService, NMReachabilityService>();
            Mvx.LazyConstructAndRegisterSingleton<INMHttpClientPool, NMHttpClientPool>();
            Mvx.LazyConstructAndRegisterSingleton<INMBasicAuthService, NMBasicAuthService>();
            Mvx.LazyConstructAndRegisterSingleton<INMDataTransferMonitorService, NMDataTransferMonitorService>();
        }
    }
}

namespace QuasaDex.Network.ModernHttpClient.Droid
{
    /// <summary>
    /// Swaps in the platform's native HTTP stack. On .NET the pool's HttpClient already runs on it,
    /// so there is nothing to register.
    /// </summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
        }
    }
}
