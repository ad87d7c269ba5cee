/*
 * Local store of favorite recipes. Favorites and a daily recommendation are read as a RecipeList,
 * and a whole Recipe is added. Removal and checks need only the oid, and the full set can be
 * replaced or cleared.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IFavoriteRecipesDataService : IInitializableService
    {
        Task<RecipeList> GetTodaysFavoriteRecipesRecommendation();
        Task<RecipeList> GetFavoriteRecipes();
        Task AddRecipeToFavorites(Recipe recipe);
        Task RemoveRecipeFromFavorites(string oid);
        Task ReplaceAllFavorites(IList<Recipe> favorites);
        Task RemoveAllFavorites();
        Task<bool> IsRecipeFavorite(string oid);
    }
}
