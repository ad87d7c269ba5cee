/*
 * Fetches the backend's version information over HTTP and maps the JSON reply onto
 * SoaVersionInformation. The compatibility check reads MinimumVersion from this result. Each call
 * builds a GET request from the version-information URL, checks reachability, sends the request on
 * a shared client and parses the JSON body. Offline and backend exceptions pass through unchanged,
 * and any other failure is wrapped in a BackendException.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QuasaDex.Core.Core;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;

namespace CydeRo.Core
{
    /// <summary>
    /// Version information of the backend (loaded from SOA)
    /// </summary>
    public class SoaVersionInformation
    {
        /// <summary>
        /// The JSON names are camel-case, and all four values stay strings; callers convert them,
        /// for example with ToVersion.
        /// </summary>
        [JsonProperty(PropertyName = "currentVersion")]
        public string CurrentVersion { get; set;}
        [JsonProperty(PropertyName = "latestVersion")]
        public string LatestVersion { get; set;}
        [JsonProperty(PropertyName = "minimumVersion")]
        public string MinimumVersion { get; set;}
        [JsonProperty(PropertyName = "build")]
        public string Build { get; set;}
    }

    public class VersionBackendService : AbstractBackendService, IVersionBackendService
    {
        private readonly HttpClient _httpClient;

        public VersionBackendService(IBackendUrlProcessService backendUrlProcessService, INMHttpClientPool httpClientPool, INMReachabilityService reachabilityService) : base(backendUrlProcessService, httpClientPool, reachabilityService)
        {
            // One client, created with a timeout, is built in the constructor and reused for every
            // request.
            _httpClient = GetHttpClientWithTimeout();
        }

        /* INTERFACE: IVersionBackendService (implementation) ----------------------------------------------------------------------------------------------- */

        public async Task<SoaVersionInformation> GetSoaVersionInformation()
        {
            try
            {
                var request = CreateGetRequest(_urlProcessService.UrlForVersionInformation);

                // The reachability check runs after the request object is built but before
                // anything is sent.
                await EnsureReachability().ConfigureAwait(false);

                // The response is disposed only after the JSON content has been read from it.
                using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    return await ProcessResponseWithJsonContent<SoaVersionInformation>(response).ConfigureAwait(false);
                }
            }
            catch (Exception e) when (e is DeviceOfflineException || e is BackendException)
            {
                // already BackendException/DeviceOfflineException
                throw;
            }
            catch (Exception e)
            {
                // Any other exception is wrapped with default(HttpStatusCode), which is 0, so
                // callers only need to handle BackendException and DeviceOfflineException.
                throw new BackendException("The request for version information failed", e, default(HttpStatusCode));
            }
        }
    }
}
