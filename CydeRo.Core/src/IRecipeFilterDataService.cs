/*
 * Saves, reads and removes a RecipeFilter under a string id.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeFilterDataService
    {
        Task SaveFilter(RecipeFilter filter, string id);
        Task<RecipeFilter> GetFilter(string id);
        Task RemoveFilter(string id);
    }
}
