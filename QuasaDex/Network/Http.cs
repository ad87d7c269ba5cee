using System.Collections.Concurrent;
using System.Net.Http;

namespace QuasaDex.Network.Core.Http
{
    public interface INMHttpClientPool
    {
        /// <summary>
        /// Returns the client kept under the key, creating it on first use; the handler, if given,
        /// is used only then.
        /// </summary>
        HttpClient GetOrCreateHttpClient(string key, HttpMessageHandler messageHandler);
    }

    /// <summary>
    /// Shares one HttpClient per key, so connections are reused across the services.
    /// </summary>
    public class NMHttpClientPool : INMHttpClientPool
    {
        private readonly ConcurrentDictionary<string, HttpClient> _httpClients = new ConcurrentDictionary<string, HttpClient>();

        public HttpClient GetOrCreateHttpClient(string key, HttpMessageHandler messageHandler)
        {
            return _httpClients.GetOrAdd(key ?? string.Empty, _ => messageHandler == null ? new HttpClient() : new HttpClient(messageHandler));
        }
    }
}

namespace QuasaDex.Network.Core.BasicAuth
{
    /// <summary>
    /// Basic authentication credentials for protected hosts; none are configured in this app.
    /// </summary>
    public interface INMBasicAuthService
    {
    }

    public class NMBasicAuthService : INMBasicAuthService
    {
    }
}

namespace QuasaDex.Network.Core.DataTransferMonitor
{
    /// <summary>
    /// Watches the transfers of the network services; nothing in this app reads it.
    /// </summary>
    public interface INMDataTransferMonitorService
    {
    }

    public class NMDataTransferMonitorService : INMDataTransferMonitorService
    {
    }
}
