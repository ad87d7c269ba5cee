/*
 * Wraps backend calls for a user's favorites lists: reading all lists or one list, creating a
 * list, and adding or removing a recipe by its oid. Every call takes the user authentication token
 * as an argument.
 */
namespace CydeRo.Core {
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IFavoriteRecipesBackendService {
        Task<IList<RecipeFavoritesList>> GetRecipeFavoritesLists(
            string userAuthenticationToken);

        /// <summary>
        /// Only the single-list read takes a language code; the all-lists read and the write calls
        /// do not.
        /// </summary>
        Task<RecipeFavoritesList> GetRecipeFavoritesList(
            string id,
            string languageCode,
            string userAuthenticationToken);

        Task CreateRecipeFavoritesList(
            string name,
            string description,
            string userAuthenticationToken);

        Task AddRecipeToFavoriteList(
            string oid,
            string listId,
            string userAuthenticationToken);

        Task DeleteRecipeFromFavoriteList(
            string oid,
            string listId,
            string userAuthenticationToken);
    }
}
