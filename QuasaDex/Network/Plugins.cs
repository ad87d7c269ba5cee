using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Network.Core.BasicAuth;
using QuasaDex.Network.Core.DataTransferMonitor;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;

namespace QuasaDex.Network
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
    }
}

namespace QuasaDex.Network.ModernHttpClient
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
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
