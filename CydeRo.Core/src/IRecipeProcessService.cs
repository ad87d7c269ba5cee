/*
 * Recipe operations for screens: cookbook, similar and suggested recipes, favorite state, and
 * searches by params or by oid.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeProcessService
    {
        Task<IList<Recipe>> GetCookbookRecipes();
        Task<IList<Recipe>> GetSimilarRecipies(string recipeId);
        Task<IList<Recipe>> GetSuggestedRecipes();
        Task UpdateRecipesFavoriteState(Recipe recipe);
        Task<bool> IsRecipeFavorite(string recipeId);
        Task RemoveAllFavorites();

        /// <summary>
        /// Here the token is required, unlike the optional token of IRecipeBackendService. The
        /// delay defaults to 0 milliseconds.
        /// </summary>
        Task<RecipeSearchResult> SearchRecipesWithParams(RecipeSearchParams searchParams,
                                                         System.Threading.CancellationToken token,
                                                         int searchDelayInMilis = 0);

        Task<RecipeSearchResult> SearchRecipesWithOid(string oid);
    }
}
