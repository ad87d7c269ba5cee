/*
 * Keeps favorite recipes as rows of a local SQLite Recipe table, where a row's presence means the
 * recipe is a favorite, and builds a daily recommendation from them. The recommendation's recipe
 * ids and generation time are stored in user preferences. On the same UTC date, the stored ids are
 * matched again against the current favorites. On any other date, a new random pick of 6 to 16
 * recipes, capped by the number of favorites, is drawn and stored. Removing all favorites also
 * clears the stored recommendation, so the next request generates a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuasaDex.Resources.Core;
using SQLite;

namespace CydeRo.Core
{
    public class FavoriteRecipesDataService : AbstractSqliteDataService, IFavoriteRecipesDataService,
        IInitializableService
    {
        /// <summary>
        /// With fewer favorites than this, no recommendation is produced. A stored one that drops
        /// below this count is discarded.
        /// </summary>
        private const int MinAmountOfRecipesInRecommendation = 6;
        /// <summary>
        /// Upper bound on the random count; it is lowered to the number of favorites when that is
        /// smaller.
        /// </summary>
        private const int MaxAmountOfRecipesInRecommendation = 16;

        private readonly IUserPreferencesDataService _userPreferencesDataService;
        /// <summary>
        /// Shared by both the choice of how many recipes to pick and the choice of which ones.
        /// </summary>
        private readonly Random _random = new Random();

        public FavoriteRecipesDataService (IDatabaseService databaseService,
                                          IUserPreferencesDataService userPreferencesDataService) : base (databaseService)
        {
            _userPreferencesDataService = userPreferencesDataService;
        }

        /// <summary>
        /// Sets up the Recipe table that every other method reads or writes.
        /// </summary>
        public void Initialize ()
        {
            _databaseService.InitializeTable<Recipe> ();
        }

        /// <summary>
        /// Example: this morning's stored recommendation had 8 ids, and 3 of them have since been
        /// unfavorited. Only 5 still match, which is below 6, so the stored state is reset and null
        /// is returned. The next call then generates a fresh recommendation, because the reset date
        /// no longer equals today.
        /// </summary>
        public async Task<RecipeList> GetTodaysFavoriteRecipesRecommendation ()
        {
            // Both sides are compared as calendar dates. The stored time is written with UtcNow,
            // so a day boundary is midnight UTC.
            var dateOfFavoriteRecommendation = _userPreferencesDataService.TimeOfFavoriteRecommendationGeneration.Date;
            var today = DateTime.UtcNow.Date;
            if (dateOfFavoriteRecommendation == today)
            {
                // check whether recipes are still in favorites
                var favorites = _userPreferencesDataService.CurrentFavoriteRecommendation;
                var recommendedList = await GetRecipeListForFavoritesWithIds (
                    NMResources.GetString ("TodaySectionCookbookRecommendationsTitle"), favorites)
                    .ConfigureAwait (false);
                if (recommendedList.Recipes.Count >= MinAmountOfRecipesInRecommendation)
                {
                    return recommendedList;
                }
                // Resetting to default(DateTime) makes the next date comparison fail, which forces
                // regeneration on the next call. This call still returns null.
                _userPreferencesDataService.TimeOfFavoriteRecommendationGeneration = default (DateTime);
                _userPreferencesDataService.CurrentFavoriteRecommendation = null;
                return null;
            }
            // create new recommendation if current one is outdated
            var recommendedFavorites = await GetRandomFavoriteRecipes (MinAmountOfRecipesInRecommendation,
                                                                      MaxAmountOfRecipesInRecommendation)
                .ConfigureAwait (false);
            // Null here means there are fewer than 6 favorites; nothing is stored in that case.
            if (recommendedFavorites != null)
            {
                _userPreferencesDataService.TimeOfFavoriteRecommendationGeneration = DateTime.UtcNow;
                _userPreferencesDataService.CurrentFavoriteRecommendation =
                    recommendedFavorites.Select (recipe => recipe.Id).ToList ();
                return new RecipeList
                {
                    Title = NMResources.GetString ("TodaySectionCookbookRecommendationsTitle"),
                    Recipes = recommendedFavorites
                };
            }
            return null;
        }

        /// <summary>
        /// Returns every row of the table; Title is left unset. Database errors are rethrown as
        /// DatabaseException.
        /// </summary>
        public async Task<RecipeList> GetFavoriteRecipes ()
        {
            try
            {
                var allFavorites = await _databaseService.GetAll<Recipe> ()
                    .ConfigureAwait (false);

                return new RecipeList
                {
                    Recipes = allFavorites
                };
            }
            catch (Exception e)
            {
                throw new DatabaseException ("An exception occurred while getting all cookbook recipes.", e);
            }
        }

        /// <summary>
        /// A null recipe is silently ignored. The passed object itself is stamped with the current
        /// UTC time and IsFavorite = true before it is stored.
        /// </summary>
        public async Task AddRecipeToFavorites (Recipe recipe)
        {
            if (recipe == null)
            {
                return;
            }
            try
            {
                recipe.DateRecipeMarkedFavorite = DateTime.UtcNow;
                recipe.IsFavorite = true;
                await _databaseService.InsertOrReplace (recipe).ConfigureAwait (false);
            }
            catch (Exception e)
            {
                throw new DatabaseException ("Failed to add recipe to favorites (Id=" + recipe.Id + ", Name='" +
                recipe.Name + "')", e);
            }
        }

        /// <summary>
        /// A null or empty id is ignored without touching the database.
        /// </summary>
        public async Task RemoveRecipeFromFavorites (string oid)
        {
            if (String.IsNullOrEmpty (oid))
            {
                return;
            }
            try
            {
                await _databaseService.Delete<Recipe> (oid)
                    .ConfigureAwait (false);
            }
            catch (Exception e)
            {
                throw new DatabaseException ("Failed to remove recipe from favorites (oid=" + oid + ")", e);
            }
        }

        /// <summary>
        /// A null or empty id returns false without a query. Otherwise the result is true exactly
        /// when a row with that id exists.
        /// </summary>
        public async Task<bool> IsRecipeFavorite (string oid)
        {
            if (String.IsNullOrEmpty (oid))
            {
                return false;
            }
            try
            {
                var recipeInFavorites = await _databaseService.Get<Recipe> (oid).ConfigureAwait (false);
                return recipeInFavorites != null;
            }
            catch (Exception e)
            {
                throw new DatabaseException ("Failed to determine, whether recipe is favorite (oid=" + oid + ")", e);
            }
        }

        /// <summary>
        /// This method is not async, so a null list throws ArgumentNullException directly to the
        /// caller rather than through the returned task.
        /// </summary>
        public Task ReplaceAllFavorites (IList<Recipe> favorites)
        {
            if (favorites == null)
            {
                throw new ArgumentNullException ("favorites");
            }
            return ReplaceAllFavoritesAsync (favorites);
        }

        /// <summary>
        /// An empty replacement list deletes every row and skips the insert. The recommendation
        /// state is then cleared so it cannot refer to removed recipes.
        /// </summary>
        public async Task RemoveAllFavorites ()
        {
            await ReplaceAllFavoritesAsync (new List<Recipe> ()).ConfigureAwait (false);
            _userPreferencesDataService.TimeOfFavoriteRecommendationGeneration = default (DateTime);
            _userPreferencesDataService.CurrentFavoriteRecommendation = null;
        }

        /// <summary>
        /// Existing rows are deleted by id first, then the new list is inserted, so the table ends
        /// up holding exactly the given recipes. Any failure is wrapped with the count of recipes
        /// requested.
        /// </summary>
        private async Task ReplaceAllFavoritesAsync (IList<Recipe> favorites)
        {
            try
            {
                // delete all locally stored favorites
                var oldFavorites = await _databaseService.GetAll<Recipe> ().ConfigureAwait (false);
                var oidsToDelete = oldFavorites.Select (f => f.Id);
                await _databaseService.DeleteAll<Recipe> (oidsToDelete).ConfigureAwait (false);

                // insert or replace all favorites
                if (favorites.Count > 0)
                {
                    await _databaseService.InsertOrReplaceAll (favorites).ConfigureAwait (false);
                }
            }
            catch (Exception e)
            {
                throw new DatabaseException (String.Format ("Failed to replace all locally stored favorites ({0}={1} " +
                "recipes)", "favorites", favorites.Count), e);
            }
        }

        /// <summary>
        /// Example: with 10 favorites, max becomes min(10, 16) = 10, and Next(6, 11) yields a count
        /// from 6 to 10. Each pick is removed from the working list, so a recipe is chosen at most
        /// once. With fewer than minRecipes favorites, the result is null.
        /// </summary>
        private async Task<IList<Recipe>> GetRandomFavoriteRecipes (int minRecipes, int maxRecipes)
        {
            var favoriteRecipeList = await GetFavoriteRecipes ();
            if (favoriteRecipeList.Recipes.Count >= minRecipes)
            {
                var selectedRecipes = new List<Recipe> ();
                maxRecipes = Math.Min (favoriteRecipeList.Recipes.Count, maxRecipes);
                // select a random amount of recipes between min and max
                for (int recipesLeftToSelect = _random.Next (minRecipes, maxRecipes + 1);
                    recipesLeftToSelect > 0;
                    recipesLeftToSelect--)
                {
                    var selectedIndex = _random.Next (favoriteRecipeList.Recipes.Count);
                    // select a random recipe and remove it from the list
                    selectedRecipes.Add (favoriteRecipeList.Recipes [selectedIndex]);
                    favoriteRecipeList.Recipes.RemoveAt (selectedIndex);
                }
                return selectedRecipes;
            }
            return null;
        }

        /// <summary>
        /// The result follows the order of recipeIds. Ids no longer in the favorites are skipped,
        /// and a repeated id appears once per occurrence. Each id is found by a linear search over
        /// all favorites.
        /// </summary>
        private async Task<RecipeList> GetRecipeListForFavoritesWithIds (string listTitle, IList<string> recipeIds)
        {
            var favoriteList = await GetFavoriteRecipes ().ConfigureAwait (false);
            var matchingRecipes = new List<Recipe> ();
            foreach (var recipeId in recipeIds)
            {
                var matchingRecipe = favoriteList.Recipes.FirstOrDefault (r => String.Equals (recipeId, r.Id));
                if (matchingRecipe != null)
                {
                    matchingRecipes.Add (matchingRecipe);
                }
            }
            return new RecipeList
            {
                Title = listTitle,
                Recipes = matchingRecipes
            };
        }
    }
}
