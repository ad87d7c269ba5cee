/*
 * Local store that reads and saves a RecipeList by oid.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeListDataService
    {
        Task<RecipeList> GetRecipeList(string oid);
        Task SaveRecipeList(RecipeList recipeList);
    }
}
