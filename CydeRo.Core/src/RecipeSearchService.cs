/*
 * Runs paged recipe searches and remembers the user's recent search terms. SearchForRecipes stores
 * the params and resets paging state. Each page fetch then sets Position and Count on those same
 * params, requests 30 recipes, and appends them to SearchResults. LoadNextPageOfResults continues
 * from the stored offset, so it relies on an earlier SearchForRecipes call, and Reset clears the
 * paging state. Recent terms are kept in user preferences as an ordered list, de-duplicated
 * ignoring case and capped by configuration.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeSearchService : IRecipeSearchService
    {
        private const int PageSize = 30;
        /// <summary>
        /// Once the visible index is more than 20 items into its page of 30, the next page is
        /// requested.
        /// </summary>
        private const int OffsetToLoadNextPage = 20;

        private readonly IRecipeProcessService _recipeProcessService;
        private readonly IUserPreferencesDataService _userPreferencesDataService;
        private readonly IConfigurationService _configurationService;

        private RecipeSearchParams _searchParams;
        private int _initialSearchDelayInMillis;
        private IList<Recipe> _searchResults;
        private bool _hasMoreSearchResults;
        private int _totalCount;
        /// <summary>
        /// This is the position of the next page to request. It advances by PageSize on each fetch,
        /// whatever number of recipes came back.
        /// </summary>
        private int _nextSearchOffset;

        public RecipeSearchService(IRecipeProcessService recipeProcessService, IUserPreferencesDataService userPreferencesDataService, IConfigurationService configurationService)
        {
            _recipeProcessService = recipeProcessService;
            _userPreferencesDataService = userPreferencesDataService;
            _configurationService = configurationService;
        }

        public IList<Recipe> SearchResults
        {
            get 
            {
                return _searchResults;
            }
        }

        public string NumberOfSearchResultsDescription
        {
            get
            {
                if (SearchResults==null || SearchResults.Count < 0)
                {
                    return string.Empty;
                }
                return $"{_totalCount} {NMResources.GetString(ResourceIds.CommonRecipes)}";
            }
        }

        public bool ShouldLoadNextPageAtIndex(int currentIndex)
        {
            // Example: after two fetches _nextSearchOffset is 60. At index 45, 30 < 45 holds, but
            // 45 % 30 = 15 is not above 20, so nothing loads. At index 51 the remainder is 21, so
            // a load starts if more results exist. At index 25 the first test fails, since 30 is
            // not below 25.
            bool indicesIsInOrBeyondCurrentSearchResult = _nextSearchOffset-PageSize < currentIndex;
            bool currentIndexIsCloseEnoughToLoadNextPage = currentIndex%PageSize > OffsetToLoadNextPage;
            return CanLoadNextPageOfResults && indicesIsInOrBeyondCurrentSearchResult && currentIndexIsCloseEnoughToLoadNextPage;
        }

        public bool CanLoadNextPageOfResults 
        { 
            get 
            {
                return _hasMoreSearchResults;
            }
        }

        public async Task<IList<Recipe>> SearchForRecipes (RecipeSearchParams searchParams, CancellationToken cancellationToken, int searchDelayInMillis = 0)
        {
            _searchParams = searchParams;
            // The delay applies only to the first page, because StartSearchFromCurrentSearchOffset
            // uses it only while the offset is 0.
            _initialSearchDelayInMillis = searchDelayInMillis;

            _searchResults = null;
            _hasMoreSearchResults = false;
            _nextSearchOffset = 0;

            return await StartSearchFromCurrentSearchOffset(cancellationToken).ConfigureAwait(false);
        }

        public async Task<IList<Recipe>> LoadNextPageOfResults (CancellationToken cancellationToken)
        {
            // sanity check
            if (!CanLoadNextPageOfResults)
            {
                // An empty list is returned, not null, when there is nothing more to load.
                return new List<Recipe>();
            }

            return await StartSearchFromCurrentSearchOffset(cancellationToken).ConfigureAwait(false);
        }

        public void Reset()
        {
            _searchParams = null;
            _initialSearchDelayInMillis = 0;

            _searchResults = null;
            _hasMoreSearchResults = false;
            _nextSearchOffset = 0;
        }

        private async Task<IList<Recipe>> StartSearchFromCurrentSearchOffset (CancellationToken cancellationToken)
        {
            int searchDelayInMillis = _nextSearchOffset == 0 ? _initialSearchDelayInMillis : 0;

            // The stored params object is changed in place, so the caller's instance ends up with
            // the last page's Position and Count.
            _searchParams.Position = _nextSearchOffset;
            _searchParams.Count = PageSize;

            RecipeSearchResult searchResult = await _recipeProcessService.SearchRecipesWithParams(_searchParams, cancellationToken, searchDelayInMillis).ConfigureAwait(false);

            _hasMoreSearchResults = searchResult.HasMore;
            _totalCount = searchResult.Count;
            // These updates follow the await, so if the search throws, the offset, counts and
            // results keep their previous values.
            _nextSearchOffset += PageSize;
            if (_searchResults == null)
            {
                _searchResults = new List<Recipe>(searchResult.Recipes);
            }
            else
            {
                foreach (var item in searchResult.Recipes)
                {
                    _searchResults.Add(item);
                }
            }

            // Only the new page is returned; the accumulated results stay in SearchResults.
            return searchResult.Recipes;
        }

        public IList<string> GetLastSearchedTerms()
        {
            return _userPreferencesDataService.OrderedLastUserSearchTerms;
        }

        public void UpdateLatestSearchTerms(string currentSearchTerm)
        {
            if (string.IsNullOrWhiteSpace(currentSearchTerm))
            {
                return;
            }

            var orderedLastUserSearchTerms = _userPreferencesDataService.OrderedLastUserSearchTerms;

            // Because the comparison ignores case, an existing term with different casing keeps
            // its stored form and position.
            bool currentSearchTermAlreadyExists = orderedLastUserSearchTerms.Any(searchedTerm =>
                                                        {
                var lower1 = searchedTerm.ToLowerInvariant();
                var lower2 = currentSearchTerm.ToLowerInvariant();
                return lower1.Equals(lower2);
            });
            if (currentSearchTermAlreadyExists) return;

            var queue = new Queue<string>(orderedLastUserSearchTerms);
            queue.Enqueue(currentSearchTerm);

            int maxElements = _configurationService.LastUserSearchTermsAmount;
            // One element is dropped per call: with a limit of 5 and 5 stored terms, adding a
            // sixth pushes out the oldest, which is the first in the list.
            if (queue.Count > maxElements)
            {
                queue.Dequeue();
            }

            _userPreferencesDataService.OrderedLastUserSearchTerms = queue.ToList();
        }
    }
}
