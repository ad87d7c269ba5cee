/*
 * Loads recipe details from the backend or from local storage, depending on the caller's choice
 * and whether the device is online, and caches each backend result locally. The bulk prefetch runs
 * at most four single fetches at a time, all of which log failures and never throw. Ingredient
 * amounts are scaled from the recipe's guaranteed person count to a desired one and rounded to two
 * decimals; those numbers feed both the grouped shopping list and the display-text helpers. Note
 * edits are saved locally, queued as a remove or update change, and then synchronized without
 * waiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Network.Core.Reachability;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class RecipeDetailsProcessService : IRecipeDetailsProcessService
	{
		/// <summary>
		/// Upper bound on fetches running at once in the bulk SafelyFetchAndStoreRecipeDetails
		/// overload.
		/// </summary>
		private const int MaxConcurrentRecipeDetailsStoringTasks = 4;

		private readonly IRecipeDetailsDataService _recipeDetailsDataService;
		private readonly IRecipeBackendService _recipeBackendService;
		private readonly IRecipeDetailsNotesBackendService _recipeDetailsNotesBackendService;
		private readonly IRecipeDetailsNotesChangeDataService _recipeNotesChangeDataService;
		private readonly ILanguageProcessService _languageProcessService;
		private readonly IAuthenticationProcessService _authenticationProcessService;
		private readonly IUserPreferencesDataService _userPreferencesDataService;
		private readonly INMReachabilityService _reachabilityService;
		private readonly INMAlertService _alertService;
		private readonly IRecipesDetailsNotesSynchronizationService _recipesDetailsNotesSynchronizationService;

		public RecipeDetailsProcessService(IRecipeDetailsDataService recipeDetailsDataService, 
			IRecipeBackendService recipeBackendService, 
			IRecipeDetailsNotesBackendService recipeDetailsNotesBackendService, 
			IRecipeDetailsNotesChangeDataService recipeNotesChangeDataService, 
			ILanguageProcessService languageProcessService, 
			IAuthenticationProcessService authenticationProcessService, 
			IUserPreferencesDataService userPreferencesDataService, 
			INMReachabilityService reachabilityService, 
			INMAlertService alertService, 
			IRecipesDetailsNotesSynchronizationService recipesDetailsNotesSynchronizationService)
		{
			_recipeDetailsDataService = recipeDetailsDataService;
			_recipeBackendService = recipeBackendService;
			_recipeDetailsNotesBackendService = recipeDetailsNotesBackendService;
			_recipeNotesChangeDataService = recipeNotesChangeDataService;
			_languageProcessService = languageProcessService;
			_authenticationProcessService = authenticationProcessService;
			_userPreferencesDataService = userPreferencesDataService;
			_reachabilityService = reachabilityService;
			_alertService = alertService;
			_recipesDetailsNotesSynchronizationService = recipesDetailsNotesSynchronizationService;
		}

		private string MvxTraceTag => "RecipeDetailsProcessService";

		/// <summary>
		/// With preferLocalCopy only local storage is read, and a missing copy yields null rather
		/// than an exception. Otherwise an online device always goes to the backend: hints are
		/// filtered, notes attached and the result stored locally. An offline device falls back to
		/// local storage and throws DeviceOfflineException if nothing is stored.
		/// </summary>
		public async Task<RecipeDetails> GetRecipeDetails(string oid, bool preferLocalCopy = false)
		{
			var recipeDetails = default(RecipeDetails);

			if (preferLocalCopy)
			{
				recipeDetails = await SafelyGetRecipeDetailsFromLocalStorage(oid).ConfigureAwait(false);
			}
			else
			{
				if (recipeDetails == null && await IsInternetConnectionAvailable().ConfigureAwait(false))
				{
					recipeDetails = await GetRecipeDetailsFromBackend(oid).ConfigureAwait(false);
					recipeDetails = FilterCookingHints(recipeDetails);
					recipeDetails.Notes = await GetRecipeDetailsNotes(oid).ConfigureAwait(false);

					await SafelyStoreRecipeDetailsInLocalStorage(recipeDetails).ConfigureAwait(false);
				}
				else
				{
					recipeDetails = await SafelyGetRecipeDetailsFromLocalStorage(oid).ConfigureAwait(false);
					if (recipeDetails == null)
					{
						throw new DeviceOfflineException();
					}
				}
			}

			return recipeDetails;
		}

		/// <summary>
		/// Skips recipes already stored unless overwrite is set. Every exception is traced and
		/// swallowed, so callers never see a failure.
		/// </summary>
		public async Task SafelyFetchAndStoreRecipeDetails(string oid, bool overwrite = false)
		{
			try
			{
				if (!overwrite && await _recipeDetailsDataService.HasRecipeDetails(oid).ConfigureAwait(false))
				{
					return;
				}

				var recipeDetails = await GetRecipeDetails(oid).ConfigureAwait(false);
                await SafelyStoreRecipeDetailsInLocalStorage(recipeDetails).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				Mvx.TaggedTrace(MvxTraceTag, $"An error occurred while fetching recipe details (oid={oid}): {ex.Message}");
			}
		}

		/// <summary>
		/// Wait() blocks the calling thread before each task starts, so the loop stalls while four
		/// fetches are running. Release sits in finally so a failing fetch still frees its slot.
		/// The semaphore is disposed only after WhenAll, once no task can still release it.
		/// </summary>
		public async Task SafelyFetchAndStoreRecipeDetails(IEnumerable<string> oids, bool overwrite = false)
		{
			using (var maxConcurrentTasksSemaphore = new SemaphoreSlim(MaxConcurrentRecipeDetailsStoringTasks))
			{
				var tasks = new List<Task>();

				foreach (var oid in oids)
				{
					maxConcurrentTasksSemaphore.Wait();
					tasks.Add(Task.Run(async () =>
					{
						try
						{
							await SafelyFetchAndStoreRecipeDetails(oid, overwrite).ConfigureAwait(false);
						}
						finally
						{
							maxConcurrentTasksSemaphore.Release();
						}
					}));
				}

				try
				{
					await Task.WhenAll(tasks).ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					Mvx.TaggedTrace(MvxTraceTag, $"Errors occurred while fetching recipe details for storing them locally: {ex.Message}");
				}
			}
		}

		/// <summary>
		/// Scales linearly and rounds to two decimals with Math.Round's default to-even midpoint
		/// rule. Example: guaranteed 3, desired 2, amount 1 gives 2*1/3 = 0.6667, times 100 =
		/// 66.67, rounded 67, divided by 100 = 0.67. A non-positive guaranteed count or amount
		/// yields 0.
		/// </summary>
		public float CalculateAmountBasedOnNumOfPersons(int numOfPersonsGuaranteed, int numOfDesiredPersons, float amount)
		{
			if (numOfPersonsGuaranteed > 0 && amount > 0)
			{
				return (float)(Math.Round(numOfDesiredPersons * amount / numOfPersonsGuaranteed * 100.0f) / 100.0);
			}
			else
			{
				return 0;
			}
		}

		public bool HasValidNutritionFacts(IList<NutritionFact> nutritionFacts)
		{
			// True only for a non-null list with at least one positive value; null or empty gives
			// false.
			return nutritionFacts?.Any(x => x.Value > 0) == true;
		}

		/// <summary>
		/// Returns an empty list for a negative person count or missing details or sub-recipes.
		/// Null sub-recipes and steps without step or ingredient lists are skipped.
		/// </summary>
		public IList<Ingredient> GetGroupedIngredients(int numOfDesiredPersons, RecipeDetails recipeDetails)
		{
			if (numOfDesiredPersons < 0 || recipeDetails == null || recipeDetails.SubRecipes == null)
			{
				return new List<Ingredient>();
            }

			// Ingredients from every step are merged when their Unit, Description and
			// DescriptionSuffix strings concatenate to the same key. Groups keep the order of
			// their first occurrence. Prefixes come from the first member only.
			var groupedIngredients = recipeDetails.SubRecipes.Where(subRecipe => subRecipe != null && subRecipe.CookingSteps != null)
				.SelectMany(subRecipe => subRecipe.CookingSteps)
				.Where(cookingStep => cookingStep.Ingredients != null)
				.SelectMany(cookingStep => cookingStep.Ingredients)
				.GroupBy(ingredient => ingredient.Unit + ingredient.Description + ingredient.DescriptionSuffix)
				.Select(group =>
				{
					// An empty or non-numeric header amount parses to 0, which makes every
					// adjusted amount 0. Example: flour 100 g in two steps, header "4", desired 2:
					// sum 200, scaled to 100.
					int.TryParse(recipeDetails?.RecipeHeader?.Amount ?? string.Empty, out var numOfPersonsGuaranteed);

					var firstIngredient = group.First();

					var totalAmount = group.Sum(x => x.Amount);
					var adjustedAmount = CalculateAmountBasedOnNumOfPersons(numOfPersonsGuaranteed, numOfDesiredPersons, totalAmount);

					return new Ingredient
					{
						Amount = adjustedAmount,
						AmountPrefix = firstIngredient.AmountPrefix,
						Unit = firstIngredient.Unit,
						DescriptionPrefix = firstIngredient.DescriptionPrefix,
						Description = firstIngredient.Description,
						DescriptionSuffix = firstIngredient.DescriptionSuffix
					};
				});

			return groupedIngredients.ToList();
		}
	    
		/// <summary>
		/// The list is built with the private single-argument display text because
		/// GetGroupedIngredients has already scaled the amounts. Output is the localized prefix
		/// formatted with the title, a blank line, then one ingredient per line. It is empty after
		/// the blank line when there are no ingredients.
		/// </summary>
		public string GetIngredientsSharingText(int numOfDesiredPersons, RecipeDetails recipeDetails)
		{
			var ingredientList = string.Empty;
			var ingredients = GetGroupedIngredients(numOfDesiredPersons, recipeDetails);

			if (ingredients.Any())
			{
				ingredientList = string.Join("\n", ingredients.Select(x => GetIngredientDisplayText(x)));
			}

			return string.Format(NMResources.GetString("RecipeDetailsShareIngredientsIngredientListPrefix"), recipeDetails.RecipeHeader.Title) + "\n\n" + ingredientList;
		}

		/// <summary>
		/// Scales a copy, so the caller's ingredient keeps its original amount.
		/// </summary>
		public string GetIngredientAmountDisplayText(int numOfPersonsGuaranteed, int numOfDesiredPersons, Ingredient item)
		{
			var ingredient = new Ingredient
			{
				Amount = CalculateAmountBasedOnNumOfPersons(numOfPersonsGuaranteed, numOfDesiredPersons, item.Amount),
				AmountPrefix = item.AmountPrefix,
				Unit = item.Unit,
				DescriptionPrefix = item.DescriptionPrefix,
				Description = item.Description,
				DescriptionSuffix = item.DescriptionSuffix
			};

			return GetIngredientAmountDisplayText(ingredient);
		}

		/// <summary>
		/// Fallback order: a positive amount gives "prefix amount unit", else the amount prefix
		/// with unit, else the description prefix alone. Example: Amount 0.5, Unit "l", no prefix
		/// gives "0.5 l"; the number is formatted with the current culture.
		/// </summary>
		public string GetIngredientAmountDisplayText(Ingredient item)
		{
			if (item == null)
			{
				return string.Empty;
			}

			if (item.Amount > 0)
			{
				return ((item.AmountPrefix ?? string.Empty) + " " + item.Amount + " " + (item.Unit ?? string.Empty)).Trim();
			}
			else if (!string.IsNullOrWhiteSpace(item.AmountPrefix))
			{
				return (item.AmountPrefix + " " + (item.Unit ?? string.Empty)).Trim();
			}
			else if (!string.IsNullOrWhiteSpace(item.DescriptionPrefix))
			{
				return item.DescriptionPrefix;
			}

			return string.Empty;
		}
        
		/// <summary>
		/// A suffix starting with a comma is attached directly, any other gets a space. Example:
		/// "Onion" with ", chopped" gives "Onion, chopped"; with "(red)" gives "Onion (red)".
		/// </summary>
		public string GetIngredientDescriptionDisplayText(Ingredient item)
		{
			if (item == null)
			{
				return string.Empty;
			}

			var suffix = "";
			if (!string.IsNullOrEmpty(item.DescriptionSuffix))
			{
				if (item.DescriptionSuffix.StartsWith(",", StringComparison.CurrentCultureIgnoreCase))
				{
					suffix = item.DescriptionSuffix;
				}
				else
				{
					suffix = " " + item.DescriptionSuffix;
				}
			}

			// The description prefix is included only when the amount text did not already use it.
			// When there is no amount and no amount prefix, GetIngredientAmountDisplayText shows
			// the description prefix instead.
			if (item.Amount > 0 || !string.IsNullOrWhiteSpace(item.AmountPrefix))
			{
				return ((item.DescriptionPrefix ?? string.Empty) + " " + item.Description + suffix).Trim();
			}

			return (item.Description + suffix).Trim();
		}
        
		public string GetIngredientDisplayText(int numOfPersonsGuaranteed, int numOfDesiredPersons, Ingredient item)
		{
			return (GetIngredientAmountDisplayText(numOfPersonsGuaranteed, numOfDesiredPersons, item) + " " + GetIngredientDescriptionDisplayText(item)).Trim();
		}
		private string GetIngredientDisplayText(Ingredient item)
		{
			return (GetIngredientAmountDisplayText(item) + " " + GetIngredientDescriptionDisplayText(item)).Trim();
		}
       
		/// <summary>
		/// The preference flag is set whatever the user answers, so later calls return NotShown
		/// without an alert. Only a Yes answer counts as Confirmed.
		/// </summary>
		public async Task<PersonAmountChangeAlertResult> ShowPersonAmountChangeAlertIfNecessary()
		{
			if (_userPreferencesDataService.HasShownPersonAmountChangeAlert)
            {
				return PersonAmountChangeAlertResult.NotShown;
            }

			var result = await _alertService.ShowConfirmationAlertAsync(NMResources.GetString("RecipeDetailsChangePersonAmountAlertTitle"),
				NMResources.GetString("RecipeDetailsChangePersonAmountAlertMessage"),
				NMResources.GetString("RecipeDetailsChangePersonAmountAlertOkButtonTitle"),
				NMResources.GetString("CommonCancel"));

			_userPreferencesDataService.HasShownPersonAmountChangeAlert = true;

			if (result == QuasaDex.Misc.Core.NMConfirmationAlertResult.Yes)
            {
				return PersonAmountChangeAlertResult.Confirmed;
			}

			return PersonAmountChangeAlertResult.Canceled;
		}

		/// <summary>
		/// Stores the whole details locally before queuing the note change. A null or empty note
		/// value is queued as Remove, anything else as Update.
		/// </summary>
		public async Task UpdateRecipeNotes(RecipeDetails recipeDetails)
		{
			await SafelyStoreRecipeDetailsInLocalStorage(recipeDetails);

			if (string.IsNullOrEmpty(recipeDetails.Notes.Value))
			{
				await _recipeNotesChangeDataService.AddRecipeNotesChange(new RecipeDetailsNotesChange(recipeDetails.RecipeHeader.Oid,
					RecipeDetailsNotesChange.ChangeAction.Remove, recipeDetails.Notes.Value)).ConfigureAwait(false);
			}
			else
			{
				await _recipeNotesChangeDataService.AddRecipeNotesChange(new RecipeDetailsNotesChange(recipeDetails.RecipeHeader.Oid,
					RecipeDetailsNotesChange.ChangeAction.Update, recipeDetails.Notes.Value)).ConfigureAwait(false);
			}

			// don't wait for synchronization to finish
			_recipesDetailsNotesSynchronizationService.SynchronizeRecipeDetailsNotes();
		}

		private Task<bool> IsInternetConnectionAvailable()
        {
            return _reachabilityService.IsInternetConnectionAvailableAsync();
		}

		/// <summary>
		/// Only DataReadException is caught and turned into null. Other exceptions reach the
		/// caller.
		/// </summary>
		private async Task<RecipeDetails> SafelyGetRecipeDetailsFromLocalStorage(string oid)
		{
			var recipeDetails = default(RecipeDetails);

			try
			{
				recipeDetails = await _recipeDetailsDataService.GetRecipeDetails(oid).ConfigureAwait(false);
			}
			catch (DataReadException ex)
			{
				Mvx.TaggedError(MvxTraceTag, $"The recipe details for oid={oid} could not be read from local storage: {ex.Message}");
			}

			return recipeDetails;
		}

		/// <summary>
		/// Only write failures are swallowed. The oid label tolerates null details or a null header
		/// so the log line itself cannot throw.
		/// </summary>
		private async Task SafelyStoreRecipeDetailsInLocalStorage(RecipeDetails recipeDetails)
		{
			try
			{
				await _recipeDetailsDataService.SaveRecipeDetails(recipeDetails).ConfigureAwait(false);
			}
			catch (DataWriteException ex)
			{
                var oid = recipeDetails != null && recipeDetails.RecipeHeader != null ? recipeDetails.RecipeHeader.Oid.ToString() : $"<{nameof(RecipeDetails)} or {nameof(RecipeDetails)}.{nameof(RecipeDetails.RecipeHeader)} is null>";
				Mvx.TaggedError(MvxTraceTag, $"The recipe details for oid={oid} could not be written to local storage: {ex.Message}");
			}
		}

		private async Task<RecipeDetails> GetRecipeDetailsFromBackend(string oid)
		{
			// Recipe details use the general token; notes use the user-specific token.
			var authenticationToken = await _authenticationProcessService.EnsureAuthenticationToken().ConfigureAwait(false);
            var language = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);

            // The selected language's backend value is lowercased before being sent.
            return await _recipeBackendService.GetRecipeDetails(oid, language.BackendParameterValue.ToLower(), authenticationToken).ConfigureAwait(false);
		}

		private async Task<Notes> GetRecipeDetailsNotes(string oid)
		{
            // Any exception other than NoLoggedInUserException propagates to GetRecipeDetails.
            try
            {
			    return await GetRecipeDetailsNotesFromBackend(oid).ConfigureAwait(false);
            }
            catch(NoLoggedInUserException)
            {
				return null; // notes are optional without a logged-in user
            }
		}

		private async Task<Notes> GetRecipeDetailsNotesFromBackend(string oid)
		{
			var authenticationToken = await _authenticationProcessService.EnsureUserAuthenticationToken().ConfigureAwait(false);

			return await _recipeDetailsNotesBackendService.GetRecipeDetailsNotes(oid, authenticationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Hint lists are changed in place and the same instance is returned. Null hint lists and
		/// null sub-recipe lists are left as they are.
		/// </summary>
		private RecipeDetails FilterCookingHints(RecipeDetails recipeDetails)
		{
			if (recipeDetails.Hints != null)
			{
				recipeDetails.Hints = RemoveNonTextHints(recipeDetails.Hints);
			}

			if (recipeDetails.CommonHints != null)
			{
				recipeDetails.CommonHints = RemoveNonTextHints(recipeDetails.CommonHints);
			}

			if (recipeDetails.SubRecipes != null)
			{
				foreach (var subRecipe in recipeDetails.SubRecipes)
				{
					if (subRecipe.SubRecipeHints != null)
					{
						subRecipe.SubRecipeHints = RemoveNonTextHints(subRecipe.SubRecipeHints);
					}
				}
			}

			return recipeDetails;
		}

		private IList<CookingHint> RemoveNonTextHints(IList<CookingHint> hints)
		{
			// Iterating from the end keeps RemoveAt from shifting entries not yet checked.
			for (var i = hints.Count - 1; i >= 0; i--)
			{
				var cookingHint = hints[i];
				// A hint is kept only if it has neither a service link nor a video link and its
				// type is the text type.
				if (cookingHint.FlagServiceLink ||
					cookingHint.FlagVideoLink ||
					cookingHint.HinweisTypeOID != HintOids.TypeText)
				{
					hints.RemoveAt(i);
				}
			}

			return hints;
		}
	}
}
