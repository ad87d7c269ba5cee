/*
 * Has the same shape as the favorite change store, but holds recipe notes changes: add, fetch the
 * next, remove. Initialize comes from IInitializableService.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeDetailsNotesChangeDataService : IInitializableService
    {
        Task AddRecipeNotesChange(RecipeDetailsNotesChange change);
        Task<RecipeDetailsNotesChange> GetNextRecipeNotesChange();
        Task RemoveRecipeNotesChange(RecipeDetailsNotesChange change);
    }
}
