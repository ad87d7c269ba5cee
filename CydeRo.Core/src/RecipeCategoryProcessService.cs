using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    /// <summary>
    /// Serves the fixed categories of the Categories class, in the order they are declared there.
    /// Quick search shows categories as tiles, so it takes those with an icon; the trending list
    /// shows names only and takes the others.
    /// </summary>
    public class RecipeCategoryProcessService : IRecipeCategoryProcessService
    {
        private static readonly IList<RecipeSearchCategory> AllCategories = typeof(Categories)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(field => field.GetValue(null))
            .OfType<RecipeSearchCategory>()
            .ToList();

        public Task<IList<RecipeSearchCategory>> GetQuickRecipeSearchCategories()
        {
            IList<RecipeSearchCategory> categories = AllCategories.Where(category => category.Icon != null).ToList();
            return Task.FromResult(categories);
        }

        public Task<IList<RecipeSearchCategory>> GetTrendingRecipeSearchCategories()
        {
            IList<RecipeSearchCategory> categories = AllCategories.Where(category => category.Icon == null).ToList();
            return Task.FromResult(categories);
        }
    }
}
