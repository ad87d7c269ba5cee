/*
 * Keeps pending favorite-recipe changes, which are added, fetched one at a time as the next
 * change, and removed individually. It also inherits Initialize.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IFavoriteRecipeChangeDataService : IInitializableService
    {
        Task AddFavoriteRecipeChange(FavoriteRecipeChange change);
        Task<FavoriteRecipeChange> GetNextFavoriteRecipeChange();
        Task RemoveFavoriteRecipeChange(FavoriteRecipeChange change);
    }
}
