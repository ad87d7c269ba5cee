/*
 * Manages filters by identifier and applies them in two ways: to search params before a search, or
 * to an already loaded recipe list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeFilterProcessService
    {
        Task<RecipeFilter> GetFilter(string identifier);
        Task UpdateFilter(RecipeFilter filter, string identifier);
        Task<RecipeFilter> ResetFilter(string identifier);
        Task AddFilterCriteriaToSearchParams(RecipeFilter filter, RecipeSearchParams searchParams);
        Task<IList<Recipe>> FilterRecipes(IList<Recipe> recipes, RecipeFilter filter);
    }
}
