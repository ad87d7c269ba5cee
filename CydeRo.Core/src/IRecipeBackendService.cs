/*
 * Requests recipe data from the backend: details, search results, lists, similar and last-viewed
 * recipes, and unlocking. Every call takes the authentication token as an argument.
 */
using System.Threading;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeBackendService
    {
        Task<RecipeDetails> GetRecipeDetails(string oid, string languageCode, string authenticationToken);

        /// <summary>
        /// This is the only cancellable call here. Its token defaults to
        /// default(CancellationToken), which equals CancellationToken.None, so the call cannot be
        /// cancelled unless a token is passed.
        /// </summary>
        Task<RecipeSearchResult> GetRecipesUsingSearch(RecipeSearchParams searchParams, string authenticationToken,
                                                     CancellationToken cancellationToken = default(CancellationToken));

        Task<RecipeSearchResult> GetRecipesUsingSearch(string oid, string languageCode, string authenticationToken);

        Task<RecipeList> GetRecipeList(string oid, string languageCode, string authenticationToken);

        /// <summary>
        /// Results are paged by a position and a count, both given as ints.
        /// </summary>
        Task<RecipeSearchResult> GetSimilarRecipes(string oid, int position, int count, 
                                                   string languageCode, string authenticationToken);

        Task<RecipeSearchResult> GetLastViewedRecipes(int position, int count, 
                                                      string languageCode, string authenticationToken);

        /// <summary>
        /// Unlike every other member, the ids here are int rather than string, so a string oid must
        /// be parsed before the call.
        /// </summary>
        Task UnlockRecipe(int oid, int unlockTypeOid, string authenticationToken);
    }
}
