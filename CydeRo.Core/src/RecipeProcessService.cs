/*
 * Coordinates recipe lookups and favourites. Backend fetches for similar, suggested and searched
 * recipes first ensure an authentication token and read the selected language, then set each
 * result's IsFavorite from local favourite storage. Toggling a favourite writes local storage,
 * records a change entry and then starts synchronization. Suggestions come from the last viewed
 * recipes when the user is logged in, falling back to the first list on the today screen. Two
 * dependencies are resolved lazily from the container rather than injected.
 */
using MvvmCross.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuasaDex.Network.Core.Reachability;

namespace CydeRo.Core {
    public class RecipeProcessService : AbstractProcessService, IRecipeProcessService {
        private readonly IRecipeBackendService _recipeBackendService;
        private readonly IRecipeListDataService _recipeListDataService;
        private readonly IFavoriteRecipeChangeDataService _favoriteRecipeChangeDataService;
        private readonly IFavoriteRecipesDataService _favoriteRecipesDataService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly ILanguageProcessService _languageProcessService;
        private readonly INMReachabilityService _reachabilityService;
        private readonly INotificationPermissionMotivationService _notificationPermissionMotivationService;
        private readonly IFavoriteRecipesSynchronizationService _favoriteRecipesSynchronizationService;
        private readonly IRatingProcessService _ratingProcessService;
        private readonly ISubscriptionProcessService _subscriptionProcessService;

        /// <summary>
        /// Not injected and not readonly, because the properties below fill these on first access.
        /// </summary>
        private IRecipeDetailsProcessService _recipeDetailsProcessService;
        private IScreensProcessService _screensProcessService;

        public RecipeProcessService(IRecipeBackendService recipeBackendService,
            IRecipeListDataService recipeListDataService,
            IFavoriteRecipeChangeDataService favoriteRecipeChangeDataService,
            IFavoriteRecipesDataService favoriteRecipesDataService,
            IAuthenticationProcessService authenticationProcessService,
            ILanguageProcessService languageProcessService,
            INMReachabilityService reachabilityService,
            INotificationPermissionMotivationService notificationPermissionMotivationService,
            IFavoriteRecipesSynchronizationService favoriteRecipesSynchronizationService,
            IRatingProcessService ratingProcessService,
            ISubscriptionProcessService subscriptionProcessService) {
            _recipeBackendService = recipeBackendService;
            _recipeListDataService = recipeListDataService;
            _favoriteRecipeChangeDataService = favoriteRecipeChangeDataService;
            _favoriteRecipesDataService = favoriteRecipesDataService;
            _authenticationProcessService = authenticationProcessService;
            _languageProcessService = languageProcessService;
            _reachabilityService = reachabilityService;
            _notificationPermissionMotivationService = notificationPermissionMotivationService;
            _favoriteRecipesSynchronizationService = favoriteRecipesSynchronizationService;
            _ratingProcessService = ratingProcessService;
            _subscriptionProcessService = subscriptionProcessService;
        }

        /// <summary>
        /// Tag attached to the warnings and errors this class logs.
        /// </summary>
        private string MvxTraceTag {
            get { return "RecipeProcessService"; }
        }

        /// <summary>
        /// Resolved from the container once on first use and cached in the field.
        /// </summary>
        private IRecipeDetailsProcessService RecipeDetailsProcessService {
            get {
                if (_recipeDetailsProcessService == null) {
                    _recipeDetailsProcessService = Mvx.Resolve<IRecipeDetailsProcessService>();
                }

                return _recipeDetailsProcessService;
            }
        }

        private IScreensProcessService ScreensProcessService {
            get {
                if (_screensProcessService == null) {
                    _screensProcessService = Mvx.Resolve<IScreensProcessService>();
                }

                return _screensProcessService;
            }
        }

        /// <summary>
        /// Reads stored favourites only; no backend call is made and favourite flags are not
        /// recomputed.
        /// </summary>
        public async Task<IList<Recipe>> GetCookbookRecipes() {
            var favoriteRecipes = await _favoriteRecipesDataService.GetFavoriteRecipes().ConfigureAwait(false);

            return favoriteRecipes.Recipes;
        }

        public async Task<IList<Recipe>> GetSimilarRecipies(string recipeId) {
            var authenticationToken = await _authenticationProcessService.EnsureAuthenticationToken()
                .ConfigureAwait(false);

            var language = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);
            var recipeSearchResult = await _recipeBackendService
                .GetSimilarRecipes(recipeId, 0, 6, language.BackendParameterValue, authenticationToken)
                .ConfigureAwait(false);

            // Goes through IsRecipeFavorite, so a storage error marks that recipe as not favourite
            // instead of failing the whole call.
            await UpdateFavoriteState(recipeSearchResult.Recipes);

            return recipeSearchResult.Recipes;
        }

        /// <summary>
        /// Backend suggestions get their favourite flags updated; an empty or null backend result
        /// switches to the today-screen recipes, which are returned with IsFavorite as the screen
        /// supplied it.
        /// </summary>
        public async Task<IList<Recipe>> GetSuggestedRecipes() {
            var suggestedRecipes = await SafelyGetSuggestedRecipesFromBackend().ConfigureAwait(false);
            if (suggestedRecipes != null && suggestedRecipes.Count > 0) {
                await UpdateFavoriteState(suggestedRecipes);
                return suggestedRecipes;
            }

            return await SafelyGetSuggestedRecipesFromTodayScreen().ConfigureAwait(false);
        }

        /// <summary>
        /// The desired state is read from recipe.IsFavorite, so callers set the flag before
        /// calling. Adding stores the recipe, records an Add change, fetches details and may show
        /// prompts; removing deletes it and records a Remove change. Both paths end by starting
        /// synchronization.
        /// </summary>
        public async Task UpdateRecipesFavoriteState(Recipe recipe) {
            if (recipe.IsFavorite) {
                await _favoriteRecipesDataService.AddRecipeToFavorites(recipe).ConfigureAwait(false);
                await _favoriteRecipeChangeDataService
                    .AddFavoriteRecipeChange(new FavoriteRecipeChange(recipe.Id,
                        FavoriteRecipeChange.ChangeAction.Add))
                    .ConfigureAwait(false);

                // Details are stored for favourites so they can be opened later; details already
                // stored are not fetched again.
                await RecipeDetailsProcessService.SafelyFetchAndStoreRecipeDetails(recipe.Id, overwrite: false)
                    .ConfigureAwait(false);

                // These prompts are only considered when a recipe is added, never on removal.
                _notificationPermissionMotivationService.ShowNotificationPermissionMotivationAfterMarkingRecipeAsFavoriteIfNecessary();
                _ratingProcessService.ShowRatingUiIfNecessary();
            }
            else {
                await _favoriteRecipesDataService.RemoveRecipeFromFavorites(recipe.Id).ConfigureAwait(false);
                await _favoriteRecipeChangeDataService
                    .AddFavoriteRecipeChange(new FavoriteRecipeChange(recipe.Id,
                        FavoriteRecipeChange.ChangeAction.Remove)).ConfigureAwait(false);
            }

            // Placed after the local write and change entry so that synchronization sees the new
            // state.
            _favoriteRecipesSynchronizationService.SynchronizeFavoriteRecipes();
        }

        /// <summary>
        /// A null or empty id returns false without touching storage, and any storage exception is
        /// logged and reported as false.
        /// </summary>
        public async Task<bool> IsRecipeFavorite(string recipeId) {
            if (string.IsNullOrEmpty(recipeId)) {
                return false;
            }

            try {
                return await _favoriteRecipesDataService.IsRecipeFavorite(recipeId).ConfigureAwait(false);
            }
            catch (Exception) {
                // we intentionally swallow an exception here as we don't want the app to stop operating
                // due to this error
                Mvx.TaggedWarning(MvxTraceTag, "Failed to get favorite state of recipe (recipeId=" + recipeId + ")");

                return false;
            }
        }

        /// <summary>
        /// Clears favourite storage only; no change entries are recorded and no synchronization is
        /// started.
        /// </summary>
        public async Task RemoveAllFavorites() {
            await _favoriteRecipesDataService.RemoveAllFavorites();
        }

        /// <summary>
        /// Order: ensure the token, wait out the optional delay, add the gluten-free category if
        /// needed, set the language, search, then mark favourites. Task.Delay with the token throws
        /// when cancelled, so a search cancelled during, say, a 300 ms delay ends before any
        /// backend request.
        /// </summary>
        public async Task<RecipeSearchResult> SearchRecipesWithParams(RecipeSearchParams searchParams,
            CancellationToken token, int searchDelayInMilis = 0) {
            var authenticationToken = await _authenticationProcessService.EnsureAuthenticationToken()
                .ConfigureAwait(false);

            if (searchDelayInMilis > 0) {
                await Task.Delay(searchDelayInMilis, token).ConfigureAwait(false);
            }

            // Mutates the caller's CategoryOids list in place.
            await AddGlutenFreeCategoryIfNecessary(searchParams.CategoryOids).ConfigureAwait(false);

            // Overwrites any LanguageCode the caller had set.
            searchParams.LanguageCode =
                (await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false)).BackendParameterValue;
            RecipeSearchResult searchResults = await _recipeBackendService
                .GetRecipesUsingSearch(searchParams, authenticationToken, token)
                .ConfigureAwait(false);

            await AugmentFavoriteState(searchResults).ConfigureAwait(false);

            return searchResults;
        }

        public async Task<RecipeSearchResult> SearchRecipesWithOid(string oid) {
            var authenticationToken = await _authenticationProcessService.EnsureAuthenticationToken()
                .ConfigureAwait(false);

            var language = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);
            var searchResults =
                await _recipeBackendService.GetRecipesUsingSearch(oid, language.BackendParameterValue.ToLower(),
                        authenticationToken)
                    .ConfigureAwait(false);

            await AugmentFavoriteState(searchResults).ConfigureAwait(false);

            return searchResults;
        }

        /// <summary>
        /// Uses the error-swallowing IsRecipeFavorite per recipe. A null list throws, since foreach
        /// runs on it directly.
        /// </summary>
        private async Task UpdateFavoriteState(IList<Recipe> recipes) {
            foreach (var recipe in recipes) {
                recipe.IsFavorite = await IsRecipeFavorite(recipe.Id);
            }
        }

        /// <summary>
        /// A null search result gives an already completed task, so the search methods return null
        /// without error.
        /// </summary>
        private Task AugmentFavoriteState(RecipeSearchResult recipeSearchResult) {
            if (recipeSearchResult == null) {
                return Task.FromResult(default(object));
            }

            return AugmentFavoriteState(recipeSearchResult.Recipes);
        }

        /// <summary>
        /// Unlike UpdateFavoriteState, this queries the data service directly, so a storage
        /// exception propagates to the search caller; null or empty lists are skipped.
        /// </summary>
        private async Task AugmentFavoriteState(IList<Recipe> listOfRecipes) {
            if (listOfRecipes == null || listOfRecipes.Count == 0) {
                return;
            }

            foreach (var recipe in listOfRecipes) {
                recipe.IsFavorite = await _favoriteRecipesDataService.IsRecipeFavorite(recipe.Id).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The category is added only when the subscription is gluten-free, the show-all option is
        /// off, and the id is not already present. For example, with a gluten-free subscription and
        /// show-all false, a list [a] becomes [a, Glutenfree.Oid], while a list already holding it
        /// stays unchanged.
        /// </summary>
        private async Task AddGlutenFreeCategoryIfNecessary(IList<int> categoryOids) {
            var subscriptionType = await _subscriptionProcessService.GetSubscriptionType().ConfigureAwait(false);
            if (subscriptionType != SubscriptionType.Glutenfree) {
                return;
            }

            var shouldShowAllRecipes = await _subscriptionProcessService
                .ShouldShowAllRecipesWithGlutenFreeSubscription()
                .ConfigureAwait(false);
            if (shouldShowAllRecipes) {
                return;
            }

            if (categoryOids.Contains(Categories.Glutenfree.Oid)) {
                return;
            }

            categoryOids.Add(Categories.Glutenfree.Oid);
        }

        /// <summary>
        /// Logged-out users get an empty list, which makes GetSuggestedRecipes fall back to the
        /// today screen. Only the backend request sits inside the try; failures in the login check,
        /// token or language lookup propagate to the caller.
        /// </summary>
        private async Task<IList<Recipe>> SafelyGetSuggestedRecipesFromBackend() {
            if (!await _authenticationProcessService.IsUserLoggedIn().ConfigureAwait(false)) {
                return new List<Recipe>();
            }

            var authenticationToken = await _authenticationProcessService.EnsureAuthenticationToken()
                .ConfigureAwait(false);
            var language = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);

            var suggestedRecipes = new List<Recipe>();

            try {
                var lastViewedRecipes = await _recipeBackendService
                    .GetLastViewedRecipes(0, 3, language.BackendParameterValue, authenticationToken)
                    .ConfigureAwait(false);
                // A null result, a null list or an empty list all leave the suggestions empty.
                if (lastViewedRecipes != null && lastViewedRecipes.Recipes != null &&
                    lastViewedRecipes.Recipes.Count > 0) {
                    suggestedRecipes.AddRange(lastViewedRecipes.Recipes);
                }
            }
            catch (Exception e) {
                Mvx.TaggedError(MvxTraceTag, "Failed to get last viewed recipes for suggested recipes from backend, swallowing exception: " + e.Message);
            }

            return suggestedRecipes;
        }

        /// <summary>
        /// Returns at most the first three recipes of the screen's first list; any exception,
        /// including failure to resolve the screens service, is logged and yields an empty list.
        /// </summary>
        private async Task<IList<Recipe>> SafelyGetSuggestedRecipesFromTodayScreen() {
            var suggestedRecipes = new List<Recipe>();

            try {
                var todayScreen = await ScreensProcessService.GetTodayScreen().ConfigureAwait(false);
                var recipeListFromTodayScreen = SafelyGetFirstRecipeListFromScreen(todayScreen);
                // Math.Min keeps short lists in range: a list of two recipes gives both, a list of
                // ten gives the first three.
                for (var i = 0; i < Math.Min(3, recipeListFromTodayScreen.Count); i++) {
                    suggestedRecipes.Add(recipeListFromTodayScreen[i]);
                }
            }
            catch (Exception e) {
                Mvx.TaggedError(MvxTraceTag, "Failed to get today screen for suggested recipes, swallowing exception: " + e.Message);
            }

            return suggestedRecipes;
        }

        /// <summary>
        /// Each missing level returns an empty list, so callers can use Count and the indexer
        /// without null checks. Only the first content entry is inspected.
        /// </summary>
        private IList<Recipe> SafelyGetFirstRecipeListFromScreen(ScreenWithItemLists screen) {
            if (screen == null) {
                return new List<Recipe>();
            }

            if (screen.Content == null || screen.Content.Count == 0) {
                return new List<Recipe>();
            }

            if (screen.Content[0].ItemList == null) {
                return new List<Recipe>();
            }

            if (screen.Content[0].ItemList.ListItems == null) {
                return new List<Recipe>();
            }

            IList<Recipe> list = new List<Recipe>();

            foreach (var listItem in screen.Content[0].ItemList.ListItems) {
                // The type pattern skips non-recipe items and null entries alike.
                if (listItem.ListItem is Recipe recipe) {
                    list.Add(recipe);
                }
            }

            return list;
        }
    }
}
