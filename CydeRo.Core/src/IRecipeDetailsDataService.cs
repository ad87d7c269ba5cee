/*
 * Local store for recipe details: read by oid, save, and check presence by oid.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeDetailsDataService
    {
        Task<RecipeDetails> GetRecipeDetails(string oid);
        Task SaveRecipeDetails(RecipeDetails recipeDetails);
        Task<bool> HasRecipeDetails(string oid);
    }
}
