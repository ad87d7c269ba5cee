/*
 * Fetches one screen with its recipe, product and video lists from the backend, for a given id and
 * language. GetScreen builds the query parameters, sends an authenticated GET through the
 * inherited request helpers and parses the JSON body into ScreenWithItemLists. Known offline,
 * backend, credential and cancellation errors pass through unchanged, and any other failure is
 * wrapped in a BackendException that names the request.
 */
using QuasaDex.Network.Core;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public class ScreenBackendService : AbstractBackendService, IScreenBackendService
    {
        private const string LanguageCodeParameterName = "languageCode";
        private const string ScreenOidParameterName = "ScreenOID";
        private const string RecipeParameterName = "Recipe";
        private const string ProductParameterName = "Product";
        private const string VideoParameterName = "Video";

        public ScreenBackendService(IBackendUrlProcessService backendUrlProcessService, INMHttpClientPool httpClientPool, INMReachabilityService reachabilityService) : base(backendUrlProcessService, httpClientPool, reachabilityService)
        {
        }

        /// <summary>
        /// Recipes, products and videos are always requested along with the screen.
        /// </summary>
        public async Task<ScreenWithItemLists> GetScreen(string oid, string languageCode, string authenticationToken, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                var parameters = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(ScreenOidParameterName, oid),
                    new KeyValuePair<string, string>(LanguageCodeParameterName, languageCode)
                };

                // The three flags are always sent as true, so the response is expected to include
                // all three item lists.
                parameters.Add(new KeyValuePair<string, string>(RecipeParameterName, "true"));
                parameters.Add(new KeyValuePair<string, string>(ProductParameterName, "true"));
                parameters.Add(new KeyValuePair<string, string>(VideoParameterName, "true"));

                var request = CreateGetRequest(_urlProcessService.UrlForScreens, parameters, authenticationToken);

                // The JSON is read inside the using block, so the response is disposed only after
                // its content has been processed.
                using (var response = await SendRequest(request, cancellationToken).ConfigureAwait(false))
                {
                    return await ProcessResponseWithJsonContent<ScreenWithItemLists>(response).ConfigureAwait(false);
                }
            }
            catch (Exception e) when (e is DeviceOfflineException || e is BackendException || e is OperationCanceledException || e is InvalidCredentialsException)
            {
                // Rethrown unchanged so that callers can still tell offline, credential and
                // cancellation cases apart, and a BackendException is not wrapped a second time.
                throw;
            }
            catch (Exception e)
            {
                // The token is logged only through the description helper, not as raw text.
                throw new BackendException($"Failed to get screen (oid={oid}, languageCode={languageCode}, authenticationToken={GetAuthenticationTokenDescriptionForLogging(authenticationToken)})", e);
            }
        }
    }
}
