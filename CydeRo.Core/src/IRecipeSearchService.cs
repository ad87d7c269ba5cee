/*
 * Keeps the state of one recipe search: results so far, a description of the result count, and
 * whether another page can be loaded. SearchForRecipes starts from search params.
 * LoadNextPageOfResults takes no params, so it relies on state kept from the earlier search. Reset
 * clears that state, and recent search terms are tracked alongside.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;

namespace CydeRo.Core
{
    public interface IRecipeSearchService
    {
        IList<Recipe> SearchResults { get; }
        string NumberOfSearchResultsDescription { get; }
        bool CanLoadNextPageOfResults { get; }

        Task<IList<Recipe>> SearchForRecipes(RecipeSearchParams searchParams,
                                             CancellationToken cancellationToken,
                                             int searchDelayInMillis = 0);

        Task<IList<Recipe>> LoadNextPageOfResults(CancellationToken cancellationToken);
        void Reset();

        /// <summary>
        /// Takes a row index, so a list can ask whether reaching that row should load the next
        /// page.
        /// </summary>
        bool ShouldLoadNextPageAtIndex(int row);

        IList<string> GetLastSearchedTerms();
        void UpdateLatestSearchTerms(string currentSearchTerm);
    }
}
