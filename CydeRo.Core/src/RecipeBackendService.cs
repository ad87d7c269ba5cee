/*
 * Sends recipe requests to the backend and turns their JSON responses into result objects, using
 * the request, send and parse helpers of the base class. Each public method builds a list of query
 * key/value pairs from the constants below. It then creates a GET or POST request against a URL
 * from the URL process service, sends it, and parses or status-checks the response inside a using
 * block. Offline, backend and credential exceptions pass through unchanged. Any other failure is
 * wrapped in a BackendException whose message records the inputs.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;

namespace CydeRo.Core;

public class RecipeBackendService : AbstractBackendService, IRecipeBackendService
{
    /// <summary>
    /// These are the keys and fixed values put on requests. Renaming a constant changes nothing on
    /// the wire, but editing its string changes every request that uses it.
    /// </summary>
    private const string OidParameterName = "oid";
    private const string RecipeOIDParameterName = "RecipeOID";
    private const string TermsParameterName = "Terms";
    private const string SortParameterName = "Sort";
    private const string PositionParameterName = "Pos";
    private const string CountParameterName = "Count";
    private const string LanguageCodeParameterName = "languageCode";
    private const string CategoryOIDsParameterName = "CategoryOIDs";
    /// <summary>
    /// GetRecipeList sends the list oid under this key, not under OidParameterName.
    /// </summary>
    private const string RecipeListIdParameterName = "number";
    private const string CookingTimeIsTotalParameterName = "cookingTimeIsTotal";
    /// <summary>
    /// Sent as the cookingTimeIsTotal value only by the parameterized search.
    /// </summary>
    private const string CookingTimeIsTotalValueParameterValue = "true";
    private const string CookingTimeMinParameterName = "CookingTimeMin";
    private const string CookingTimeMaxParameterName = "CookingTimeMax";
    private const string UnlockTypeOidParameterName = "UnlockTypeOID";
    /// <summary>
    /// Fixed Sort value added to every parameterized search. The oid-based search overload sends no
    /// Sort key.
    /// </summary>
    private const string SortByRelevanceParameterValue = "1";

    public RecipeBackendService(IBackendUrlProcessService urlProcessService, INMHttpClientPool httpClientPool, INMReachabilityService reachabilityService) : base(urlProcessService, httpClientPool, reachabilityService)
    {
    }

    /// <summary>
    /// Fetches one recipe's details by oid and language. The token may be null and is handed to
    /// request creation as it is.
    /// </summary>
    public async Task<RecipeDetails> GetRecipeDetails(string oid, string languageCode, string? authenticationToken)
    {
        try
        {
            // A list of pairs keeps insertion order and allows repeated keys, which a dictionary
            // would not.
            var queryParametersWithValues = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(OidParameterName, oid), new KeyValuePair<string, string>(LanguageCodeParameterName, languageCode) };
            var request = CreateGetRequest(_urlProcessService.UrlForRecipeDetails, queryParametersWithValues, authenticationToken);

            // The parsing is awaited inside the using block, so the response is disposed only
            // after its content has been read. Returning the task without awaiting it would
            // dispose the response first.
            using (var response = await SendRequest(request).ConfigureAwait(false))
            {
                return await ProcessResponseWithJsonContent<RecipeDetails>(response).ConfigureAwait(false);
            }
        }
        catch (Exception ex) when (ex is DeviceOfflineException || ex is BackendException || ex is InvalidCredentialsException)
        {
            // Exceptions of the expected types are rethrown unchanged, keeping their type and
            // stack, so callers can tell offline, backend and credential failures apart.
            throw;
        }
        catch (Exception ex)
        {
            // Any other exception is wrapped with the inputs in the message. The token enters the
            // message only through GetAuthenticationTokenDescriptionForLogging.
            throw new BackendException($"The request for recipe details failed ({nameof(oid)}={oid}, {nameof(languageCode)}={languageCode}, {nameof(authenticationToken)}={GetAuthenticationTokenDescriptionForLogging(authenticationToken)}", ex, 0);
        }
    }

    /// <summary>
    /// Runs a filtered, paged recipe search. Unlike the other methods, it takes a cancellation
    /// token.
    /// </summary>
    public async Task<RecipeSearchResult> GetRecipesUsingSearch(RecipeSearchParams searchParams, string? authenticationToken, CancellationToken cancellationToken = default)
    {
        try
        {
            // These seven pairs are always sent, whatever else is set. For example, Position 20
            // and Count 10 become Pos=20 and Count=10.
            var queryParametersWithValues = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(SortParameterName, SortByRelevanceParameterValue), new KeyValuePair<string, string>(PositionParameterName, searchParams.Position.ToString()), new KeyValuePair<string, string>(CountParameterName, searchParams.Count.ToString()), new KeyValuePair<string, string>(CookingTimeIsTotalParameterName, CookingTimeIsTotalValueParameterValue), new KeyValuePair<string, string>(LanguageCodeParameterName, searchParams.LanguageCode), new KeyValuePair<string, string>(CookingTimeMinParameterName, searchParams.CookingTimeMin.ToString()), new KeyValuePair<string, string>(CookingTimeMaxParameterName, searchParams.CookingTimeMax.ToString()) };
            // Null, empty or whitespace-only text leaves out Terms entirely instead of sending an
            // empty value.
            if (!string.IsNullOrWhiteSpace(searchParams.Text))
            {
                queryParametersWithValues.Add(new KeyValuePair<string, string>(TermsParameterName, searchParams.Text));
            }

            // A null collection adds no category filter, and an empty one adds none either.
            if (!(searchParams.CategoryOids is null))
            {
                foreach (var categoryOid in searchParams.CategoryOids)
                {
                    // Each category becomes its own CategoryOIDs pair, so three categories produce
                    // three repeated keys.
                    queryParametersWithValues.Add(new KeyValuePair<string, string>(CategoryOIDsParameterName, categoryOid.ToString()));
                }
            }

            var request = CreateGetRequest(_urlProcessService.UrlForRecipeSearch, queryParametersWithValues, authenticationToken);

            // The token goes to SendRequest, but parsing below does not receive it.
            using (var response = await SendRequest(request, cancellationToken).ConfigureAwait(false))
            {
                var result = await ProcessResponseWithJsonContent<RecipeSearchResult>(response).ConfigureAwait(false);

                // Checked again after parsing, so a cancellation that arrives during parsing
                // discards the finished result instead of returning it.
                cancellationToken.ThrowIfCancellationRequested();
                return result;
            }
        }
        catch (BackendException ex) when (ex.StatusCode == HttpStatusCode.BadRequest)
        {
            // A 400 from search is reported as RecipeSearchTermTooLongException. This clause must
            // stay above the pass-through clause below, which would otherwise rethrow the
            // BackendException unchanged. The new exception is not caught by the sibling clauses.
            throw new RecipeSearchTermTooLongException(ex);
        }
        catch (Exception ex) when (ex is DeviceOfflineException || ex is BackendException || ex is OperationCanceledException || ex is InvalidCredentialsException)
        {
            // Cancellation also passes through here, so callers see OperationCanceledException and
            // not a wrapped BackendException.
            throw;
        }
        catch (Exception ex)
        {
            // The search parameters appear in the message through their ToString.
            throw new BackendException($"The request for recipe search failed ({nameof(searchParams)}=({searchParams.ToString()}), {nameof(authenticationToken)}={GetAuthenticationTokenDescriptionForLogging(authenticationToken)})", ex, 0);
        }
    }

    /// <summary>
    /// Overload that searches by a single oid. It requests position 0 with count 1 and sends no
    /// sort, cooking-time, text or category filters.
    /// </summary>
    public async Task<RecipeSearchResult> GetRecipesUsingSearch(string oid, string languageCode, string? authenticationToken)
    {
        try
        {
            var queryParametersWithValues = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(OidParameterName, oid), new KeyValuePair<string, string>(PositionParameterName, "0"), new KeyValuePair<string, string>(CountParameterName, "1"), new KeyValuePair<string, string>(LanguageCodeParameterName, languageCode) };
            var request = CreateGetRequest(_urlProcessService.UrlForRecipeSearch, queryParametersWithValues, authenticationToken);

            using (var response = await SendRequest(request).ConfigureAwait(false))
            {
                return await ProcessResponseWithJsonContent<RecipeSearchResult>(response).ConfigureAwait(false);
            }
        }
        catch (Exception ex) when (ex is DeviceOfflineException || ex is BackendException || ex is OperationCanceledException || ex is InvalidCredentialsException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new BackendException($"The request for recipe search failed ({nameof(oid)}={oid}, {nameof(languageCode)}={languageCode}, {nameof(authenticationToken)}={GetAuthenticationTokenDescriptionForLogging(authenticationToken)})", ex, 0);
        }
    }

    /// <summary>
    /// Returns a parsed RecipeList and passes through or wraps exceptions the same way as
    /// GetRecipeDetails.
    /// </summary>
    public async Task<RecipeList> GetRecipeList(string oid, string languageCode, string? authenticationToken)
    {
        try
        {
            var queryParametersWithValues = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(RecipeListIdParameterName, oid), new KeyValuePair<string, string>(LanguageCodeParameterName, languageCode) };
            var request = CreateGetRequest(_urlProcessService.UrlForRecipeList, queryParametersWithValues, authenticationToken);

            using (var response = await SendRequest(request).ConfigureAwait(false))
            {
                return await ProcessResponseWithJsonContent<RecipeList>(response).ConfigureAwait(false);
            }
        }
        catch (Exception ex) when (ex is DeviceOfflineException || ex is BackendException || ex is InvalidCredentialsException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new BackendException($"The request for a recipe list failed ({nameof(oid)}={oid}, {nameof(languageCode)}={languageCode}, {nameof(authenticationToken)}={GetAuthenticationTokenDescriptionForLogging(authenticationToken)})", ex, 0);
        }
    }

    /// <summary>
    /// Pages through recipes similar to the given one. The oid goes under RecipeOID, and position
    /// and count are sent unchanged, so position 10 and count 5 send Pos=10 and Count=5.
    /// </summary>
    public async Task<RecipeSearchResult> GetSimilarRecipes(string oid, int position, int count, string languageCode, string? authenticationToken)
    {
        try
        {
            var queryParametersWithValues = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(RecipeOIDParameterName, oid), new KeyValuePair<string, string>(PositionParameterName, position.ToString()), new KeyValuePair<string, string>(CountParameterName, count.ToString()), new KeyValuePair<string, string>(LanguageCodeParameterName, languageCode) };
            var request = CreateGetRequest(_urlProcessService.UrlForSimilarRecipes, queryParametersWithValues, authenticationToken);

            using (var response = await SendRequest(request).ConfigureAwait(false))
            {
                return await ProcessResponseWithJsonContent<RecipeSearchResult>(response).ConfigureAwait(false);
            }
        }
        catch (Exception ex) when (ex is DeviceOfflineException || ex is BackendException || ex is InvalidCredentialsException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new BackendException($"The request for similar recipes failed ({OidParameterName}={oid}, {nameof(position)}={position}, {nameof(count)}={count}, {LanguageCodeParameterName}={languageCode}, {nameof(authenticationToken)}={GetAuthenticationTokenDescriptionForLogging(authenticationToken)})", ex, 0);
        }
    }

    /// <summary>
    /// Requests one page of last viewed recipes. Only position, count and language are sent as
    /// parameters, besides the token.
    /// </summary>
    public async Task<RecipeSearchResult> GetLastViewedRecipes(int position, int count, string languageCode, string? authenticationToken)
    {
        try
        {
            var queryParametersWithValues = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(PositionParameterName, position.ToString()), new KeyValuePair<string, string>(CountParameterName, count.ToString()), new KeyValuePair<string, string>(LanguageCodeParameterName, languageCode) };
            var request = CreateGetRequest(_urlProcessService.UrlForLastViewedRecipes, queryParametersWithValues, authenticationToken);

            using (var response = await SendRequest(request).ConfigureAwait(false))
            {
                return await ProcessResponseWithJsonContent<RecipeSearchResult>(response).ConfigureAwait(false);
            }
        }
        catch (Exception ex) when (ex is DeviceOfflineException || ex is BackendException || ex is InvalidCredentialsException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new BackendException($"The request for last viewed recipes failed ({nameof(position)}={position}, {nameof(count)}={count}, {LanguageCodeParameterName}={languageCode}, {nameof(authenticationToken)}={GetAuthenticationTokenDescriptionForLogging(authenticationToken)})", ex, 0);
        }
    }

    /// <summary>
    /// Unlocks a recipe with a POST request. Nothing is parsed from the response, so the task
    /// completes once the status check passes.
    /// </summary>
    public async Task UnlockRecipe(int oid, int unlockTypeOid, string? authenticationToken)
    {
        try
        {
            var parameters = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>(RecipeOIDParameterName, oid.ToString()), new KeyValuePair<string, string>(UnlockTypeOidParameterName, unlockTypeOid.ToString()) };
            var request = CreatePostRequest(_urlProcessService.UrlForUnlockRecipe, parameters, authenticationToken);

            using (var response = await SendRequest(request).ConfigureAwait(false))
            {
                // Only the status is checked. A BackendException thrown here is rethrown
                // unchanged, and any other exception type is wrapped.
                EnsureSuccessStatusInResponse(response);
            }
        }
        catch (Exception ex)
        when (ex is DeviceOfflineException ||
              ex is BackendException ||
              ex is InvalidCredentialsException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new BackendException($"The request to unlock a recipe failed ({OidParameterName}={oid}, {nameof(unlockTypeOid)}={unlockTypeOid}, {nameof(authenticationToken)}={GetAuthenticationTokenDescriptionForLogging(authenticationToken)})", ex, 0);
        }
    }
}
