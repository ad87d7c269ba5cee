/*
 * Calls the backend endpoint for recipe notes: a GET to read a note, a POST to save one and a
 * DELETE to remove one. All three go to UrlForRecipeDetailsNotes and carry the note's oid and the
 * user's authentication token. Requests are built and sent through the AbstractBackendService
 * helpers. Each method lets offline and credential errors through unchanged and wraps other
 * failures in BackendException. The token passes through
 * GetAuthenticationTokenDescriptionForLogging before it reaches any message.
 */
using System.Collections.Generic;
using System.Net.Http;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;
using System;
using System.Threading.Tasks;

namespace CydeRo.Core {
    public class RecipeDetailsNotesBackendService : AbstractBackendService, IRecipeDetailsNotesBackendService {

        public const string OidParameterName = "oid";
        /// <summary>
        /// Parameter keys for the oid and the note text, sent exactly as written.
        /// </summary>
        public const string ValueParameterName = "Value";

        public RecipeDetailsNotesBackendService(IBackendUrlProcessService backendUrlProcessService, INMHttpClientPool httpClientPool, INMReachabilityService reachabilityService)
            : base(backendUrlProcessService, httpClientPool, reachabilityService) {
        }

        /// <summary>
        /// Returns the parsed Notes, or null when the response is a 400, has no content object or
        /// has an empty body.
        /// </summary>
        public async Task<Notes> GetRecipeDetailsNotes(string oid, string userAuthenticationToken) {
            try {
                var getParameters = new List<KeyValuePair<string, string>>() {
                    new KeyValuePair<string, string>(OidParameterName, oid)
                };
                HttpRequestMessage request = CreateGetRequest(_urlProcessService.UrlForRecipeDetailsNotes, getParameters, userAuthenticationToken);

                using(HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false)) {
                    // A 401 becomes InvalidCredentialsException(false) before any content is read.
                    if(response.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                        throw new InvalidCredentialsException(false);
                    }

                    // Checked before the body is read, so a 400 never reaches the JSON parsing
                    // step.
                    if(response.StatusCode == System.Net.HttpStatusCode.BadRequest || response.Content == null) {
                        return null;
                    }

                    string content = await response.Content.ReadAsStringAsync();
                    if(string.IsNullOrEmpty(content)) {
                        return null;
                    }

                    return await ProcessResponseWithJsonContent<Notes>(response).ConfigureAwait(false);
                }
            } catch(Exception exception) when(exception is DeviceOfflineException || exception is BackendException || exception is InvalidCredentialsException) {
                throw;
            } catch(Exception exception) {
                throw new BackendException($"The request to get notes of recipe is failed (userAuthenticationToken={GetAuthenticationTokenDescriptionForLogging(userAuthenticationToken)})", exception);
            }
        }

        public async Task UpdateRecipeDetailsNotes(string oid, string notes, string userAuthenticationToken) {
            try {
                var parameters = new List<KeyValuePair<string, string>>() {
                    new KeyValuePair<string, string>(OidParameterName, oid),
                    new KeyValuePair<string, string>(ValueParameterName, notes)
                };
                HttpRequestMessage request = CreatePostRequest(_urlProcessService.UrlForRecipeDetailsNotes, parameters, userAuthenticationToken);

                using(HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false)) {
                    // Status checking is delegated to EnsureSuccessStatusInResponse from the base
                    // class.
                    EnsureSuccessStatusInResponse(response);
                }
            } catch(Exception exception) when(exception is DeviceOfflineException || exception is InvalidCredentialsException) {
                throw;
            } catch(Exception exception) {
                throw new BackendException($"Failed to update recipe notes (oid={oid}, notes={notes}, userAuthenticationToken={GetAuthenticationTokenDescriptionForLogging(userAuthenticationToken)})", exception);
            }
        }

        public async Task DeleteRecipeDetailsNotes(string oid, string userAuthenticationToken) {
            try {
                List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>() {
                    new KeyValuePair<string, string>(OidParameterName, oid)
                };

                HttpRequestMessage request = CreateDeleteRequest(_urlProcessService.UrlForRecipeDetailsNotes, parameters, userAuthenticationToken);

                using(HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false)) {
                    // Only non-success codes are examined. A 401 throws
                    // InvalidCredentialsException, a 400 returns as if the delete succeeded, and
                    // any other code throws BackendException with the status code.
                    if(!response.IsSuccessStatusCode) {
                        if(response.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            throw new InvalidCredentialsException(false);
                        } else if(response.StatusCode == System.Net.HttpStatusCode.BadRequest) {
                            return;
                        }

                        throw new BackendException($"Failed to delete recipe notes(oid={oid}, userAuthenticationToken={GetAuthenticationTokenDescriptionForLogging(userAuthenticationToken)})", response.StatusCode);
                    }
                }
            } catch(Exception exception) when(exception is DeviceOfflineException || exception is BackendException || exception is InvalidCredentialsException) {
                throw;
            } catch(Exception exception) {
                throw new BackendException($"Failed to delete recipe notes(oid={oid}, userAuthenticationToken={GetAuthenticationTokenDescriptionForLogging(userAuthenticationToken)})", exception);
            }
        }
    }
}
