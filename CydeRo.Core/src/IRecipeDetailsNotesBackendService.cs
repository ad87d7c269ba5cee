/*
 * Backend access to a user's notes on a recipe: read, update with new text, and delete, each keyed
 * by recipe oid and user token.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeDetailsNotesBackendService
    {
        Task<Notes> GetRecipeDetailsNotes(string recipeOid, string userAuthenticationToken);
        Task UpdateRecipeDetailsNotes(string recipeOid, string notes, string userAuthenticationToken);
        Task DeleteRecipeDetailsNotes(string oid, string userAuthenticationToken);
    }
}
