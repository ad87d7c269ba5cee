/*
 * Sends favourite-list requests to the backend using helpers from AbstractBackendService. Each
 * method builds a GET, POST or DELETE request from name/value pairs and the user's authentication
 * token, then sends it. It either deserializes the JSON body or only checks the success status.
 * DeviceOfflineException and InvalidCredentialsException are rethrown unchanged. The two read
 * methods also pass BackendException through. The three write methods wrap any other exception,
 * including a BackendException from the status check, in a new BackendException whose message
 * lists the call's arguments.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;

namespace CydeRo.Core
{
    /// <summary>
    /// Backend calls for favourite lists and their contents. Failures reach callers as
    /// BackendException, except offline and credential errors, which pass through unchanged.
    /// </summary>
    public class FavoriteRecipesBackendService : AbstractBackendService, IFavoriteRecipesBackendService
    {
        /// <summary>
        /// Managing lists uses "id", while changing a list's contents uses "MyFavoriteListId"; the
        /// two parameter names are not interchangeable.
        /// </summary>
        public const string ListIdForManagingListsParameterName = "id";
        /// <summary>
        /// Used by AddRecipeToFavoriteList and DeleteRecipeFromFavoriteList, both against
        /// UrlForRecipeFavoriteUpdate.
        /// </summary>
        public const string ListIdForManagingListContentsParameterName = "MyFavoriteListId";
        /// <summary>
        /// This and the description name are sent only by CreateRecipeFavoritesList.
        /// </summary>
        public const string ListNameParameterName = "name";
        public const string ListDescriptionParameterName = "description";
        /// <summary>
        /// Sent only when fetching a single list.
        /// </summary>
        public const string LanguageCodeParameterName = "languageCode";
        /// <summary>
        /// Carries the oid argument of the add and delete calls.
        /// </summary>
        public const string OidParameterName = "oid";

        /// <summary>
        /// All three dependencies go to the base class, which also supplies the _urlProcessService
        /// used below.
        /// </summary>
        public FavoriteRecipesBackendService(
            IBackendUrlProcessService backendUrlProcessService,
            INMHttpClientPool httpClientPool, 
            INMReachabilityService reachabilityService) 
            : base(backendUrlProcessService, httpClientPool, reachabilityService)
        {
        }

        public async Task<IList<RecipeFavoritesList>> GetRecipeFavoritesLists(string userAuthenticationToken)
        {
            try
            {
                // A null parameter list means the request carries no parameters besides the token.
                var getRequest = CreateGetRequest(_urlProcessService.UrlForRecipeFavoritesLists, null, userAuthenticationToken);
                // The JSON is read inside the using block, so the response is disposed only after
                // deserialization finishes.
                using(var response = await SendRequest(getRequest).ConfigureAwait(false))
                    return await ProcessResponseWithJsonContent<IList<RecipeFavoritesList>>(response).ConfigureAwait(false);
            }
            catch (Exception e) when (e is DeviceOfflineException || e is BackendException || e is InvalidCredentialsException)
            {
                // Kept as is, so a BackendException from the helpers keeps its own status code
                // instead of being replaced by the generic one below.
                throw;    
            }
            catch (Exception e)
            {
                // The token is passed through a logging helper before it appears in the message,
                // and no HTTP status is available here.
                throw new BackendException($"The request for the lists of favorite recipes lists failed (userAuthenticationToken={GetAuthenticationTokenDescriptionForLogging(userAuthenticationToken)})", e, default(HttpStatusCode));
            }
        }
        
        public async Task<RecipeFavoritesList> GetRecipeFavoritesList(string id, string languageCode, string userAuthenticationToken)
        {
            try
            {
                // The list id goes under "id", the managing-lists name, not under
                // "MyFavoriteListId".
                var getParameters = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(ListIdForManagingListsParameterName, id),
                    new KeyValuePair<string, string>(LanguageCodeParameterName, languageCode)
                };
                var getRequest = CreateGetRequest(_urlProcessService.UrlForRecipeFavoritesList, getParameters, userAuthenticationToken);
                using(var response = await SendRequest(getRequest).ConfigureAwait(false))
                    return await ProcessResponseWithJsonContent<RecipeFavoritesList>(response).ConfigureAwait(false);
            }
            catch (Exception e) when (e is DeviceOfflineException || e is BackendException || e is InvalidCredentialsException)
            {
                throw;
            }
            catch (Exception e)
            {
                // default(HttpStatusCode) is 0, which marks a failure that did not come with a
                // usable HTTP status.
                throw new BackendException($"Failed to get recipe favorites list (id={id}, languageCode={languageCode}, userAuthenticationToken={GetAuthenticationTokenDescriptionForLogging(userAuthenticationToken)})", e, default(HttpStatusCode));
            }
        }

        public async Task CreateRecipeFavoritesList(string name, string description, string userAuthenticationToken)
        {
            try
            {
                // Creation posts to the same URL that GetRecipeFavoritesList reads with GET, using
                // the managing-lists id name with the fixed value "0".
                var parameters = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(ListIdForManagingListsParameterName, "0"),
                    new KeyValuePair<string, string>(ListNameParameterName, name),
                    new KeyValuePair<string, string>(ListDescriptionParameterName, description),
                };
                var request = CreatePostRequest(_urlProcessService.UrlForRecipeFavoritesList, parameters, userAuthenticationToken);
                // The response body is not read; only the status is checked before disposal.
                using (var response = await SendRequest(request).ConfigureAwait(false))
                    EnsureSuccessStatusInResponse(response);
            }
            catch (Exception e) when (e is DeviceOfflineException || e is InvalidCredentialsException)
            {
                // BackendException is not in this filter, so a failed status check is caught below
                // and rewrapped with status 0; the original stays available as the inner
                // exception.
                throw;
            }
            catch (Exception e)
            { 
                // Name and description are placed in the message as given, while the token goes
                // through the logging helper.
                throw new BackendException($"Failed to create favorite recipes list (name={name}, description={description}, userAuthenticationToken={GetAuthenticationTokenDescriptionForLogging(userAuthenticationToken)})", e, default(HttpStatusCode));
            }
        }
        
        public async Task AddRecipeToFavoriteList(string oid, string listId, string userAuthenticationToken)
        {
            try
            {
                var parameters = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(OidParameterName, oid),
                    new KeyValuePair<string, string>(ListIdForManagingListContentsParameterName, listId)
                };
                // Uses POST; deleting uses the same URL and parameters with DELETE.
                var request = CreatePostRequest(_urlProcessService.UrlForRecipeFavoriteUpdate, parameters, userAuthenticationToken);
                using (var response = await SendRequest(request).ConfigureAwait(false))
                    EnsureSuccessStatusInResponse(response);
            }
            catch (Exception e) when (e is DeviceOfflineException || e is InvalidCredentialsException)
            {
                throw;
            }
            catch (Exception e)
            { 
                // The wrapped message includes oid and listId, so a failed add can be matched to
                // its recipe and list.
                throw new BackendException($"Failed to add recipe to favorite list (oid={oid}, listId={listId}, userAuthenticationToken={GetAuthenticationTokenDescriptionForLogging(userAuthenticationToken)})", e, default(HttpStatusCode));
            }
        }
        
        public async Task DeleteRecipeFromFavoriteList(string oid, string listId, string userAuthenticationToken)
        {
            try
            {
                var parameters = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(OidParameterName, oid),
                    new KeyValuePair<string, string>(ListIdForManagingListContentsParameterName, listId)
                };
                // Adding and deleting share a URL and differ only by HTTP method, POST versus
                // DELETE.
                var request = CreateDeleteRequest(_urlProcessService.UrlForRecipeFavoriteUpdate, parameters, userAuthenticationToken);
                // As with adding, success is judged only by the status code.
                using (var response = await SendRequest(request).ConfigureAwait(false))
                    EnsureSuccessStatusInResponse(response);
            }
            catch (Exception e) when (e is DeviceOfflineException || e is InvalidCredentialsException)
            {
                throw;
            }
            catch (Exception e)
            { 
                // Same wrapping as adding, so both directions are reported as BackendException
                // with status 0.
                throw new BackendException($"Failed to delete recipe from favorite list (oid={oid}, listId={listId}, userAuthenticationToken={GetAuthenticationTokenDescriptionForLogging(userAuthenticationToken)})", e, default(HttpStatusCode));
            }
        }
    }
}
