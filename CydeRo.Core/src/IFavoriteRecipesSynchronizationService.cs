/*
 * Runs favorite-recipe synchronization as one awaitable call with no parameters and no result.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IFavoriteRecipesSynchronizationService
    {
        Task SynchronizeFavoriteRecipes();
    }
}
