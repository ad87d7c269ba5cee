/*
 * Loads the today screen and the current magazine screen, picking a gluten-free screen OID when
 * the user's subscription calls for it. While online, each screen is fetched from the backend on
 * the thread pool with a five-second timeout, sorted by position and written to local storage. A
 * timeout or any error other than invalid credentials falls back to the stored copy. Offline, or
 * when no stored copy exists, a DeviceOfflineException is thrown. Each loaded screen then has its
 * recipes' favorite flags filled in, and the today screen also gets a favorites recommendation
 * list appended last.
 */
using MvvmCross.Platform;
using QuasaDex.Network.Core.Reachability;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace CydeRo.Core
{
    public class ScreensProcessService : AbstractProcessService, IScreensProcessService
	{
		/// <summary>
		/// Timeout in milliseconds for the backend screen request; once it passes, the stored copy
		/// is used, and the same value appears in the timeout warning.
		/// </summary>
		private const int ScreenLoadingFallbackDelayInMillis = 5000;
        
		private readonly INMReachabilityService _reachabilityService;
		private readonly IAuthenticationProcessService _authenticationProcessService;
		private readonly ILanguageProcessService _languageProcessService;
		private readonly IScreenBackendService _screenBackendService;
		private readonly IScreenDataService _screenDataService;
		private readonly IFavoriteRecipesDataService _favoriteRecipesDataService;
		private readonly IRecipeProcessService _recipeProcessService;
        private readonly ISubscriptionProcessService _subscriptionProcessService;

		public ScreensProcessService(
			INMReachabilityService reachabilityService, 
			IAuthenticationProcessService authenticationProcessService, 
			ILanguageProcessService languageProcessService, 
			IScreenBackendService screenBackendService, 
			IScreenDataService screenDataService, 
			IFavoriteRecipesDataService favoriteRecipesDataService, 
			IRecipeProcessService recipeProcessService,
            ISubscriptionProcessService subscriptionProcessService)
		{
			_reachabilityService = reachabilityService;
			_authenticationProcessService = authenticationProcessService;
			_languageProcessService = languageProcessService;
			_screenBackendService = screenBackendService;
			_screenDataService = screenDataService;
			_favoriteRecipesDataService = favoriteRecipesDataService;
			_recipeProcessService = recipeProcessService;
            _subscriptionProcessService = subscriptionProcessService;
		}

		/// <summary>
		/// Tag used for every log message this service writes.
		/// </summary>
		private string MvxTraceTag => nameof(ScreensProcessService);

        public async Task<ScreenWithItemLists> GetTodayScreen()
		{
            var shouldUseGlutenFreeScreen = await ShouldRetrieveGlutenFreeTodayScreen().ConfigureAwait(false);
            var screenOidForTodayScreen = shouldUseGlutenFreeScreen
                                ? ScreenOids.TodayGlutenFreeScreen
                                : ScreenOids.TodayScreen;
            
			var todayScreen = await GetAndStoreScreenWithRecipeListsWithId(screenOidForTodayScreen).ConfigureAwait(false);
			// The recommendation is appended after the backend step has already stored the screen,
			// and it is added again on each call.
			await AddFavoriteRecipesRecommendationIfApplicable(todayScreen).ConfigureAwait(false);
			return todayScreen;
		}

		public async Task<ScreenWithItemLists> GetCurrentMagazineScreen()
		{
            // Uses the same gluten-free decision as the today screen, so both screens always come
            // from the same variant.
            var shouldUseGlutenFreeScreen = await ShouldRetrieveGlutenFreeTodayScreen().ConfigureAwait(false);
            var screenOidForMagazineScreen = shouldUseGlutenFreeScreen
                ? ScreenOids.CurrentMagazineGlutenfreeScreen
                : ScreenOids.CurrentMagazineScreen;
            return await GetAndStoreScreenWithRecipeListsWithId(screenOidForMagazineScreen).ConfigureAwait(false);
		}

        #region Helpers

        private Task<bool> IsInternetConnectionAvailable()
		{
			return _reachabilityService.IsInternetConnectionAvailableAsync();
		}

		private void SortRecipeListsInScreen(ScreenWithItemLists screen)
		{
			// OrderBy is a stable sort, so lists with equal Position keep the order the backend
			// sent.
			screen.Content = screen.Content
				.OrderBy(rl => rl.Position)
				.ToList();
		}

		private async Task AugmentFavoriteState(ScreenWithItemLists screen)
		{
			// Null or empty screens are left unchanged; null lists or item collections are skipped
			// below.
			if (screen?.Content == null || screen.Content.Count == 0)
			{
                return;
			}

			foreach (var itemListWithLayout in screen.Content)
			{
				if (itemListWithLayout.ItemList != null && itemListWithLayout.ItemList.ListItems != null)
				{
					foreach (var listItemWrapper in itemListWithLayout.ItemList.ListItems)
					{
						// Only Recipe items get a favorite flag; other item types stay untouched.
						// Lookups run one after another, one call per recipe.
						if (listItemWrapper.ListItem is Recipe recipe)
						{
							recipe.IsFavorite = await _favoriteRecipesDataService.IsRecipeFavorite(recipe.Id).ConfigureAwait(false);
						}
					}
				}
			}
		}

	    /// <summary>
	    /// True only for a Glutenfree subscription that is either gluten-free-only or not set to
	    /// show all recipes. For example: Glutenfree, not only, show-all true gives false;
	    /// Glutenfree, not only, show-all false gives true; any other type gives false without the
	    /// further calls.
	    /// </summary>
	    private async Task<bool> ShouldRetrieveGlutenFreeTodayScreen()
	    {
	        var subscriptionType = await _subscriptionProcessService.GetSubscriptionType().ConfigureAwait(false);
	        var isGlutenFreeSubscription = subscriptionType == SubscriptionType.Glutenfree;
	        if (!isGlutenFreeSubscription)
	        {
	            return false;
	        }

	        var isGlutenFreeOnlySubscription = await _subscriptionProcessService.IsGlutenFreeOnlySubscription();
	        if (isGlutenFreeOnlySubscription)
	        {
	            return true;
	        }

	        var shouldShowAllRecipes = await _subscriptionProcessService.ShouldShowAllRecipesWithGlutenFreeSubscription().ConfigureAwait(false);
	        return !shouldShowAllRecipes;
	    }

		private async Task AddFavoriteRecipesRecommendationIfApplicable(ScreenWithItemLists todayScreen)
		{
			if (todayScreen == null)
			{
				return;
			}

			// Null means there is no recommendation today, and the screen is returned unchanged.
			var favoritesRecipesRecomandation = await _favoriteRecipesDataService.GetTodaysFavoriteRecipesRecommendation().ConfigureAwait(false);
			if (favoritesRecipesRecomandation != null)
			{
				var favoritesItemList = new ItemList
				{
					Oid = favoritesRecipesRecomandation.Oid,
					Title = favoritesRecipesRecomandation.Title,
					Description = favoritesRecipesRecomandation.Description,
					ListItems = favoritesRecipesRecomandation.Recipes
						.Select(recipe => ListItemWrapper.CreateRecipeListItemWrapper(recipe))
						.ToList()
				};

				// Position is the current list count, so four lists give Position 4; sorting has
				// already run, so the entry stays last.
				var layoutPosition = todayScreen?.Content != null ? todayScreen.Content.Count : 0;
				var favoritesRecommendationItemListWithLayout = new ItemListWithLayout
				{
					LayoutOid = LayoutOids.RecipeListSmallQuad,
					Name = "Custom: Small Quad",
					Position = layoutPosition,
					ItemList = favoritesItemList
				};

				// A screen with no content gets a new list, and the recommendation becomes its
				// only entry.
				if (todayScreen.Content == null)
				{
					todayScreen.Content = new List<ItemListWithLayout>();
				}

				todayScreen.Content.Add(favoritesRecommendationItemListWithLayout);
			}
		}

		/// <summary>
		/// Online with refreshIfCached (the default), the backend is tried with a local fallback.
		/// Offline throws at once, without reading local storage. Online with refreshIfCached false
		/// reads only local storage and throws if nothing is stored.
		/// </summary>
		private async Task<ScreenWithItemLists> GetAndStoreScreenWithRecipeListsWithId(string oid, bool refreshIfCached = true)
		{
			var internetConnectionIsAvailable = await IsInternetConnectionAvailable().ConfigureAwait(false);
			
			ScreenWithItemLists screen;
			if (internetConnectionIsAvailable && refreshIfCached)
			{
				screen = await GetScreenWithRecipeListsWithFallback(oid).ConfigureAwait(false);
			}
			else if (!internetConnectionIsAvailable)
			{
				throw new DeviceOfflineException();
			}
			else
			{
				screen = await SafelyGetScreenWithRecipeListsFromLocalStorage(oid).ConfigureAwait(false);
				if (screen == null)
				{
					throw new DeviceOfflineException();
				}
			}

			// Favorite flags are set on whichever screen came back, whether from the backend or
			// from storage.
			await AugmentFavoriteState(screen).ConfigureAwait(false);
			return screen;
		}

		private async Task<ScreenWithItemLists> GetScreenWithRecipeListsWithFallback(string oid)
		{
			try
			{
				return await CreateBackendTaskForScreenWithRecipeListsWithId(oid, ScreenLoadingFallbackDelayInMillis).ConfigureAwait(false);
			}
			catch (InvalidCredentialsException)
			{
				// Invalid credentials reach the caller instead of being hidden behind the stored
				// screen. Failures in EnsureAuthenticationToken also run inside this try, so this
				// is the only type that escapes.
				throw;
			}
			catch (OperationCanceledException)
			{
				// Reached when the request outlasts the timeout and the cancellation surfaces as
				// OperationCanceledException, which includes TaskCanceledException.
				Mvx.TaggedWarning(MvxTraceTag, $"Loading screen with OID={oid} failed to finish in time (timeout={ScreenLoadingFallbackDelayInMillis}ms)");
			}
			catch (Exception e)
			{
				Mvx.TaggedError(MvxTraceTag, $"An error occurred while trying to load screen with OID={oid}. The error is being swallowed by design: {e.Message}");
			}

			// Runs only after a timeout or a swallowed error; on success the try has already
			// returned.
			return await CreateFallbackTaskForScreenWithRecipeListsWithId(oid).ConfigureAwait(false);
		}

		private Task<ScreenWithItemLists> CreateBackendTaskForScreenWithRecipeListsWithId(string oid, int timeoutInMillis = 0)
		{
			// Fetch, sort and store run together on the thread pool. A write failure in the store
			// step is logged, not thrown, so the fetched screen is still returned.
			return Task.Run(async () =>
				{
					var screen = await GetScreenWithRecipeListsFromBackend(oid, timeoutInMillis).ConfigureAwait(false);
					SortRecipeListsInScreen(screen);
					await SafelyStoreScreenWithRecipeListsInLocalStorage(screen).ConfigureAwait(false);
					return screen;
				}
			);
		}

		private async Task<ScreenWithItemLists> GetScreenWithRecipeListsFromBackend(string oid, int timeoutInMillis = 0)
		{
			var authenticationToken = await _authenticationProcessService.EnsureAuthenticationToken().ConfigureAwait(false);
			var language = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);
			// A default token never cancels, so a timeoutInMillis of zero or less means no
			// timeout.
			var cancellationToken = default(System.Threading.CancellationToken);

			if (timeoutInMillis > 0)
			{
				// The source cancels its token by itself after the delay, for example 5000 ms when
				// called through the fallback path.
				cancellationToken = new System.Threading.CancellationTokenSource(timeoutInMillis).Token;
			}
			
			return await _screenBackendService
				.GetScreen(oid, language.BackendParameterValue, authenticationToken, cancellationToken)
				.ConfigureAwait(false);
		}

		private Task<ScreenWithItemLists> CreateFallbackTaskForScreenWithRecipeListsWithId(string oid)
		{
			return Task.Run(async () =>
			{
				var screen = await SafelyGetScreenWithRecipeListsFromLocalStorage(oid).ConfigureAwait(false);
				// A missing stored screen turns into DeviceOfflineException, the same error the
				// offline branch throws.
				return screen ?? throw new DeviceOfflineException();
			});
		}

        private async Task SafelyStoreScreenWithRecipeListsInLocalStorage(ScreenWithItemLists screen)
		{
			try
			{
				await _screenDataService.SaveScreenWithItemLists(screen).ConfigureAwait(false);
			}
			catch (DataWriteException e)
			{
				// The screen may be null here, so the log text guards against it.
				var screenOid = screen != null ? screen.Oid.ToString() : "<ScreenWithRecipeLists is null>";
				Mvx.TaggedError(MvxTraceTag, $"The screen for oid={screenOid} could not be written to local storage: {e.Message}");
			}
		}

		private async Task<ScreenWithItemLists> SafelyGetScreenWithRecipeListsFromLocalStorage(string oid)
		{
			ScreenWithItemLists screen = null;
			try
			{
				screen = await _screenDataService.GetScreenWithItemLists(oid).ConfigureAwait(false);
			}
			catch (DataReadException e)
			{
				Mvx.TaggedError(MvxTraceTag, $"The screen for oid={oid} could not be read from local storage: {e.Message}");
			}

			return screen;
		}
		#endregion
	}
}
