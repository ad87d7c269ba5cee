/*
 * Returns two category lists for recipe search, quick and trending, each fetched asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeCategoryProcessService
    {
        Task<IList<RecipeSearchCategory>> GetQuickRecipeSearchCategories();
        Task<IList<RecipeSearchCategory>> GetTrendingRecipeSearchCategories();
    }
}
