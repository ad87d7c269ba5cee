using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Network.Core.Reachability;
using System.Threading.Tasks;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	/// <summary>
	/// An implementation of <see cref="IFavoriteRecipesSynchronizationService"/>.
	/// </summary>
	public class FavoriteRecipesSynchronizationService : AbstractProcessService, IFavoriteRecipesSynchronizationService
	{
		private const string SynchronizeFavoritesOperationKey = "SynchronizeFavoritesOperationKey";
		private readonly INMReachabilityService _reachabilityService;
		private readonly IAuthenticationProcessService _authenticationProcessService;
		private readonly ILanguageProcessService _languageProcessService;
		private readonly IUserPreferencesDataService _userPreferencesDataService;
		private readonly IFavoriteRecipesBackendService _favoriteRecipesBackendService;
		private readonly System.Threading.SemaphoreSlim _synchronizationGate = new System.Threading.SemaphoreSlim(1, 1);
		private readonly IFavoriteRecipesDataService _favoriteRecipesDataService;
		private readonly IFavoriteRecipeChangeDataService _favoriteRecipeChangeDataService;
		private readonly INMOperationQueueService _operationQueueService;

		// Cyclic dependency because of initialization order: IRecipeDetailsProcessService -> IFavoriteRecipesDataService -> IRecipeDetailsProcessService
		private IRecipeDetailsProcessService _recipeDetailsProcessService;

		/// <summary>
		/// Subscribes with a strong reference, so the messenger keeps this service alive and a
		/// language change always triggers a resync.
		/// </summary>
		public FavoriteRecipesSynchronizationService(IMvxMessenger messenger,
		                                             INMReachabilityService reachabilityService,
		                                             IAuthenticationProcessService authenticationProcessService,
		                                             ILanguageProcessService languageProcessService,
		                                             IUserPreferencesDataService userPreferencesDataService,
		                                             IFavoriteRecipesBackendService favoriteRecipesBackendService,
		                                             IFavoriteRecipesDataService favoriteRecipesDataService,
		                                             IFavoriteRecipeChangeDataService favoriteRecipeChangeDataService,
		                                             INMOperationQueueService operationQueueService)
		{
			_reachabilityService = reachabilityService;
			_authenticationProcessService = authenticationProcessService;
			_languageProcessService = languageProcessService;
			_userPreferencesDataService = userPreferencesDataService;
			_favoriteRecipesBackendService = favoriteRecipesBackendService;
			_favoriteRecipesDataService = favoriteRecipesDataService;
			_favoriteRecipeChangeDataService = favoriteRecipeChangeDataService;
			_operationQueueService = operationQueueService;

			messenger.Subscribe<NMPreferredLanguageDidChangeMessage>(HandlePreferredLanguageDidChangeMessage, MvxReference.Strong);
		}

		/// <summary>
		/// Resolved lazily to break the cycle between recipe details and favourites data services.
		/// </summary>
		private IRecipeDetailsProcessService RecipeDetailsProcessService
		{
			get
			{
				if (_recipeDetailsProcessService == null)
				{
					_recipeDetailsProcessService = Mvx.Resolve<IRecipeDetailsProcessService>();
				}
				return _recipeDetailsProcessService;
			}
		}

		public async Task SynchronizeFavoriteRecipes()
		{
			// One run at a time, so that a run that fetched an older list cannot replace the list
			// of a later one.
			await _synchronizationGate.WaitAsync();
			try
			{
				await SynchronizeFavoriteRecipesAsync();
			}
			finally
			{
				_synchronizationGate.Release();
			}
		}

		/// <summary>
		/// Replaces the favorites list's recipes with recipes looked up in the remote favorites list.
		/// <para />
		/// Also sends the pending favorite recipe changes to the backend.
		/// 
		/// If we are currently not logged in or we do not have a network connection at the time of the method's invocation, the operation will be skipped.
		/// </summary>
		/// <exception cref="RecipeListException">If an error occurs while synchronizing.</exception>
		private async Task SynchronizeFavoriteRecipesAsync()
		{
			// Offline or logged out is not an error: the sync is skipped quietly and pending
			// changes stay stored for the next run.
			if (!await IsInternetConnectionAvailable().ConfigureAwait(continueOnCapturedContext: false))
			{
				return;
			}
			if (!await IsUserLoggedIn().ConfigureAwait(continueOnCapturedContext: false))
			{
				return;
			}

			try
			{
				string userAuthenticationToken = await _authenticationProcessService.EnsureUserAuthenticationToken().ConfigureAwait(continueOnCapturedContext: false);
				// The list id must be stored before pending changes are sent, since they read it
				// from the user preferences.
				string recipeListId = await EnsureRemoteFavoriteListExists(userAuthenticationToken).ConfigureAwait(continueOnCapturedContext: false);

				// Pending local changes are sent before the remote list is fetched, so the
				// replacement below already includes them.
				await SendPendingRecipeFavoritesChanges().ConfigureAwait(continueOnCapturedContext: false);

				var currentLanguage = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(continueOnCapturedContext: false);
				var recipeFavoritesList = await _favoriteRecipesBackendService.GetRecipeFavoritesList(recipeListId, currentLanguage.BackendParameterValue, userAuthenticationToken).ConfigureAwait(continueOnCapturedContext: false);
				foreach (Recipe recipe in recipeFavoritesList.Recipes)
				{
					recipe.IsFavorite = true;
				}
				await _favoriteRecipesDataService.ReplaceAllFavorites(recipeFavoritesList.Recipes).ConfigureAwait(continueOnCapturedContext: false);
				SafelyFetchAndStoreMissingRecipeDetails(recipeFavoritesList.Recipes);
			}
			catch (InvalidCredentialsException)
			{
				await _authenticationProcessService.Logout();
				// Bad credentials log the user out and are rethrown unwrapped so callers can tell
				// them from other failures.
				throw;
			}
			catch (Exception ex)
			{
				throw new RecipeListException("Failed to synchronize the favorite recipes, even though the device should be online and a user should be logged in", ex);
			}
		}

		/// <summary>
		/// First tries to find an existing favorite list. If none exists, will create one and look it up again. If an error
		/// occurs while either listing or creating, throws a <see cref="RecipeListException"/>.
		/// </summary>
		/// <returns>The completion of the task returns the list id of an existing favorite list (created or otherwise).</returns>
		/// <exception cref="RecipeListException">If an error occurs while listing or creating a favorites list.</exception>
		/// throws RecipeListException, BackendException, DeviceOfflineException, InvalidCredentialsException
		private async Task<string> EnsureRemoteFavoriteListExists(string userAuthenticationToken)
		{
			IList<RecipeFavoritesList> recipeLists = await _favoriteRecipesBackendService.GetRecipeFavoritesLists(userAuthenticationToken).ConfigureAwait(continueOnCapturedContext: false);
			if (recipeLists.Count == 0)
			{
				// Created once, then listed again to learn its id; an empty list after creation is
				// treated as a failure.
				await _favoriteRecipesBackendService.CreateRecipeFavoritesList("CyvaVio App", "Favorites within the CyvaVio App", userAuthenticationToken).ConfigureAwait(continueOnCapturedContext: false);
				recipeLists = await _favoriteRecipesBackendService.GetRecipeFavoritesLists(userAuthenticationToken).ConfigureAwait(continueOnCapturedContext: false);
				if (recipeLists.Count == 0)
				{
					throw new RecipeListException("Failed to ensure existing favorite recipes list at the backend");
				}
			}

			// With several remote lists, only the first one returned is used as the favourites
			// list.
			var recipeListId = recipeLists[0].Id.ToString();
			_userPreferencesDataService.FavoriteRecipesListId = recipeListId;
			return recipeListId;
		}

		/// <summary>
		/// Performs all network operations saved as pending network synchronizations with the server. Removes
		/// the pending operation as soon it succeded.
		/// </summary>
		/// <returns>The task continuation for when all pending operations have completed.</returns>
		/// <exception cref="RecipeListException">If one of the saved network operations fails, but the app is online and the user logged in.</exception>
		private async Task SendPendingRecipeFavoritesChanges()
		{
			string userAuthenticationToken = await _authenticationProcessService.EnsureUserAuthenticationToken().ConfigureAwait(continueOnCapturedContext: false);

			FavoriteRecipeChange nextChange = await _favoriteRecipeChangeDataService.GetNextFavoriteRecipeChange().ConfigureAwait(continueOnCapturedContext: false);
			while (nextChange != null)
			{
				if (nextChange.Change == FavoriteRecipeChange.ChangeAction.Add)
				{
					await _favoriteRecipesBackendService.AddRecipeToFavoriteList(nextChange.Oid, _userPreferencesDataService.FavoriteRecipesListId, userAuthenticationToken).ConfigureAwait(continueOnCapturedContext: false);
				}
				else if (nextChange.Change == FavoriteRecipeChange.ChangeAction.Remove)
				{
					await _favoriteRecipesBackendService.DeleteRecipeFromFavoriteList(nextChange.Oid,  _userPreferencesDataService.FavoriteRecipesListId, userAuthenticationToken).ConfigureAwait(continueOnCapturedContext: false);
				}

				// A change is removed only after its request succeeded; if one throws, it and all
				// later changes stay stored and are retried next time.
				await _favoriteRecipeChangeDataService.RemoveFavoriteRecipeChange(nextChange).ConfigureAwait(continueOnCapturedContext: false);
				nextChange = await _favoriteRecipeChangeDataService.GetNextFavoriteRecipeChange().ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		/// <summary>
		/// Safely fetches and stores any missing details of th passed list of favorite recipes (silently ignoring errors). This may be necessary when the user first logs in (and has no recipe id's in his local storage) or when the user has added new favorite recipes on another device.
		/// </summary>
		/// <param name="recipes">Recipes.</param>
		private void SafelyFetchAndStoreMissingRecipeDetails(IList<Recipe> recipes)
		{
			// Runs without awaiting; its errors are meant to be ignored so the sync itself does
			// not fail on missing details.
			var recipeIds = recipes.Select(r => r.Id);
			RecipeDetailsProcessService.SafelyFetchAndStoreRecipeDetails(recipeIds, false);
		}

		private Task<bool> IsInternetConnectionAvailable()
		{
			return _reachabilityService.IsInternetConnectionAvailableAsync();
		}

		private Task<bool> IsUserLoggedIn()
		{
			return _authenticationProcessService.IsUserLoggedIn();
		}

		private void HandlePreferredLanguageDidChangeMessage(NMPreferredLanguageDidChangeMessage msg)
		{
			// Not awaited, so a failure here is not observed by the message handler.
			SynchronizeFavoriteRecipes();
		}
	}
}
