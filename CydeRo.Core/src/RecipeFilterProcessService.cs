/*
 * Stores recipe filters per string key and turns their selected items into search criteria.
 * GetFilter and ResetFilter both go through GetOrCreateDefaultFilterForKey, which loads the stored
 * filter and, when none exists, builds and saves the default one. A filter's selections reduce to
 * two criteria: the ids of selected Category items, and the first selected CookingTime range.
 * AddFilterCriteriaToSearchParams copies these criteria into search parameters. FilterRecipes
 * applies them to a recipe list in memory and fetches details for each recipe, one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MvvmCross.Platform;

namespace CydeRo.Core
{
    public class RecipeFilterProcessService : IRecipeFilterProcessService
    {
        /// <summary>
        /// Persists, loads and removes filters by key; every read and write of a filter goes
        /// through this service.
        /// </summary>
        private readonly IRecipeFilterDataService _recipeFilterDataService;
        /// <summary>
        /// Supplies each recipe's category list to FilterRecipes, through SafelyGetRecipeDetails.
        /// </summary>
        private readonly IRecipeDetailsProcessService _recipeDetailsProcessService;

        public RecipeFilterProcessService(IRecipeFilterDataService recipeFilterDataService, IRecipeDetailsProcessService recipeDetailsProcessService)
        {
            _recipeFilterDataService = recipeFilterDataService;
            _recipeDetailsProcessService = recipeDetailsProcessService; 
        }

        /// <summary>
        /// Tag attached to the warning logged when a recipe details fetch fails.
        /// </summary>
        private string MvxTraceTag { get { return "RecipeFilterProcessService"; } }

        /// <summary>
        /// The data service's stored value is returned when present; the first call for a key that
        /// has nothing stored also persists the default filter.
        /// </summary>
        public Task<RecipeFilter> GetFilter(string identifier)
        {
            return GetOrCreateDefaultFilterForKey(identifier);
        }

        /// <summary>
        /// Overwrites whatever is stored under the identifier, so a later GetFilter for that key
        /// reads this filter rather than building a default.
        /// </summary>
        public Task UpdateFilter(RecipeFilter filter, string identifier)
        {
            return _recipeFilterDataService.SaveFilter(filter, identifier);
        }

        public async Task<RecipeFilter> ResetFilter(string identifier)
        {
            // Removal must finish before the lookup; otherwise the old stored filter would be
            // found and returned instead of a freshly built default.
            await _recipeFilterDataService.RemoveFilter(identifier).ConfigureAwait(false);
            return await GetOrCreateDefaultFilterForKey(identifier).ConfigureAwait(false);
        }

        /// <summary>
        /// The work is synchronous and the method returns an already completed task. A null filter
        /// or null Categories leaves searchParams untouched, so searchParams is only read when the
        /// filter has categories.
        /// </summary>
        public Task AddFilterCriteriaToSearchParams(RecipeFilter filter, RecipeSearchParams searchParams)
        {
            if (filter == null)
            {
                return Task.FromResult<object>(null);
            }

            if (filter.Categories == null)
            {
                return Task.FromResult<object>(null);
            }

            // ReSharper disable once AssignNullToNotNullAttribute
            IList<int> categoryOids = GetSelectedCategoryOidsFromFilter(filter);
            // An empty list is passed when no Category item is selected.
            searchParams.AddCategoryOids(categoryOids);

            // Only one cooking time range is applied. Both bounds are copied as stored, including
            // zeros, which FilterRecipes treats as "no bound".
            RecipeFilterCookingTime filterCookingTime = GetFirstSelectedCookingTimeFromFilter(filter);
            if (filterCookingTime != null)
            {
                searchParams.CookingTimeMin = filterCookingTime.MinMinutes;
                searchParams.CookingTimeMax = filterCookingTime.MaxMinutes;
            }

            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// A recipe is kept only if it carries every selected category id and its total cooking
        /// time falls inside the selected range. A null or empty filter imposes no criteria, so
        /// every accessible recipe whose details load is kept. Null or empty input gives a new
        /// empty list.
        /// </summary>
        public async Task<IList<Recipe>> FilterRecipes(IList<Recipe> recipes, RecipeFilter filter)
        {
            if (recipes == null || recipes.Count == 0)
            {
                return new List<Recipe>();
            }

            var filteredRecipes = new List<Recipe>();

            IList<int> filterCategories = GetSelectedCategoryOidsFromFilter(filter);
            RecipeFilterCookingTime filterCookingTime = GetFirstSelectedCookingTimeFromFilter(filter);

            foreach (Recipe recipe in recipes)
            {
                // Inaccessible recipes are dropped without fetching details.
                if (!recipe.CanAccessRecipeDetails)
                {
                    continue;
                }

                // Awaited inside the loop, so fetches run one after another. A failed fetch yields
                // null rather than an exception.
                RecipeDetails recipeDetails = await SafelyGetRecipeDetails(recipe.Id).ConfigureAwait(false);

                // Recipes whose details could not be loaded are excluded rather than passed
                // through.
                if (recipeDetails == null)
                {
                    continue;
                }

                // Details with null Categories count as having no categories, so they fail any
                // category selection.
                List<int> recipeCategories = recipeDetails.Categories?.Select(c => c.Id).ToList() ?? new List<int>();

                // The match is AND, not OR, even across groups and within Multi groups. For
                // example, selected {1,5} against recipe {1,2,5} leaves nothing after Except,
                // which is a match. Against {1,2} it leaves {5}, which is no match. An empty
                // selection always matches.
                bool filterCategoryMatch = !filterCategories.Except(recipeCategories).Any();
                
                // check cooking time filter
                bool timeMatch = true;

                if (filterCookingTime != null)
                {
                    // Bounds are inclusive and a 0 on either side disables that side. The value
                    // tested is the recipe's own CookingTimeTotalInMinutes, not anything from its
                    // details. For example, Min 0 and Max 40: 35 passes, 40 passes, 45 fails.
                    timeMatch = (filterCookingTime.MinMinutes == 0 || recipe.CookingTimeTotalInMinutes >= filterCookingTime.MinMinutes) &&
                                (filterCookingTime.MaxMinutes == 0 || recipe.CookingTimeTotalInMinutes <= filterCookingTime.MaxMinutes);
                }

                if (filterCategoryMatch && timeMatch)
                {
                    filteredRecipes.Add(recipe);
                }
            }

            return filteredRecipes;
        }

        /// <summary>
        /// Any exception from the details call is caught, logged as a warning with the OID and
        /// message, and turned into null, so one failing recipe cannot abort FilterRecipes.
        /// </summary>
        private async Task<RecipeDetails> SafelyGetRecipeDetails(string recipeOid)
        {
            try
            {
                // This task can throw
                return await _recipeDetailsProcessService.GetRecipeDetails(recipeOid, true).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Mvx.TaggedWarning(MvxTraceTag, "Failed to fetch recipe details for OID '" + recipeOid + "': " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Saving the default here means later calls for the same key load that stored instance,
        /// including any selections saved into it since.
        /// </summary>
        private async Task<RecipeFilter> GetOrCreateDefaultFilterForKey(string key)
        {
            RecipeFilter filter = await _recipeFilterDataService.GetFilter(key).ConfigureAwait(false);

            if (filter == null)
            {
                filter = CreateDefaultFilter();
                await _recipeFilterDataService.SaveFilter(filter, key).ConfigureAwait(false);
            }

            return filter;
        }

        /// <summary>
        /// Builds four groups in a fixed order: Dish (Multi), CookingTime (Single), Grocery (Multi)
        /// and Nutrition (Multi). Each item pairs a filter type with a context object, a text key,
        /// an image and a color key. The helpers below read a Category item's context as
        /// RecipeSearchCategory and a CookingTime item's context as RecipeFilterCookingTime,
        /// skipping it otherwise, so type and context must agree.
        /// </summary>
        private RecipeFilter CreateDefaultFilter()
        {
            // Setup Dishes category
            var dishCategoryFilterItemsList = new List<RecipeFilterItem>
            {
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Apero, "FilterApero", new ImageResource("filter_apero"), "filter_orange_light"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Starter, "FilterStarter", new ImageResource("filter_starter"), "filter_yellow"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.MainDish, "FilterMainCourse", new ImageResource("filter_main_course"), "filter_grey_cold_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Dessert, "FilterDessert", new ImageResource("filter_dessert"), "filter_purple_light"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Pastry, "FilterPastry", new ImageResource("filter_pastry"), "filter_brown_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Soup, "FilterSoup", new ImageResource("filter_soup"), "filter_green_light"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Salad, "FilterSalad", new ImageResource("filter_salad"), "filter_green_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Beverage, "FilterDrink", new ImageResource("filter_drink"), "filter_blue_light"),
            };
            var dishCategory = new RecipeFilterCategory(RecipeFilterCategoryGroup.Dish, "FilterCategoryDish", dishCategoryFilterItemsList, SelectionType.Multi);

            // Setup Cooking Time category
            var cookingTimeCategoryFilterItemsList = new List<RecipeFilterItem>
            {
                new RecipeFilterItem(RecipeFilterItemFilterType.CookingTime, RecipeFilterCookingTime.CreateCookingTimeWithAtMax(20), "FilterTimeLt20", new ImageResource("filter_time_lt_20"), "filter_grey_cold_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.CookingTime, RecipeFilterCookingTime.CreateCookingTimeWithAtMax(40), "FilterTimeLt40", new ImageResource("filter_time_lt_40"), "filter_grey_cold_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.CookingTime, RecipeFilterCookingTime.CreateCookingTimeWithAtMax(60), "FilterTimeLt60", new ImageResource("filter_time_lt_60"), "filter_grey_cold_medium")
            };
            // Marked Single. GetFirstSelectedCookingTimeFromFilter uses only the first selected
            // range in any case.
            var cookingTimeCategory = new RecipeFilterCategory(RecipeFilterCategoryGroup.CookingTime, "FilterCategoryTime", cookingTimeCategoryFilterItemsList, SelectionType.Single);

            // Setup Groceries category
            var groceriesCategoryFilterItemsList = new List<RecipeFilterItem>
            {
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Meat, "FilterMeat", new ImageResource("filter_meat"), "filter_brown_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Vegetables, "FilterVegetables", new ImageResource("filter_vegetables"), "filter_green_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Fish, "FilterFish", new ImageResource("filter_fish"), "filter_blue_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Chicken, "FilterChicken", new ImageResource("filter_chicken"), "filter_brown_light"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Pasta, "FilterPasta", new ImageResource("filter_pasta"), "filter_yellow"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Potatos, "FilterPotatos", new ImageResource("filter_potatos"), "filter_brown_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Rice, "FilterRice", new ImageResource("filter_rice"), "filter_lavender"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Bread, "FilterBread", new ImageResource("filter_bread"), "filter_brown_medium")
            };
            var groceriesCategory = new RecipeFilterCategory(RecipeFilterCategoryGroup.Grocery, "FilterCategoryGrocery", groceriesCategoryFilterItemsList, SelectionType.Multi);

            // Setup Nutrition category
            var nutritionCategoryFilterItemsList = new List<RecipeFilterItem>
            {
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Vegetarian, "FilterVegetarian", new ImageResource("filter_vegetarian"), "filter_orange_light"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Vegan, "FilterVegan", new ImageResource("filter_vegan"), "filter_green_medium"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.Glutenfree, "FilterGlutenfree", new ImageResource("filter_glutenfree"), "filter_brown_light"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.LactoseFree, "FilterLactoseFree", new ImageResource("filter_lactosefree"), "filter_blue_light"),
                new RecipeFilterItem(RecipeFilterItemFilterType.Category, Categories.LightDish, "FilterLightDishes", new ImageResource("search_light_dishes"), "filter_green_light")
            };

            var nutritionCategory = new RecipeFilterCategory(RecipeFilterCategoryGroup.Nutrition, "FilterCategoryNutrition", nutritionCategoryFilterItemsList, SelectionType.Multi);

            return new RecipeFilter(new List<RecipeFilterCategory> { dishCategory, cookingTimeCategory, groceriesCategory, nutritionCategory });
        }
        
        /// <summary>
        /// Flattens selections across all groups, in group order and then item order. Duplicate ids
        /// are kept; the Except in FilterRecipes ignores duplicates, so they do not change the
        /// result.
        /// </summary>
        private IList<int> GetSelectedCategoryOidsFromFilter(RecipeFilter filter)
        {
            if (filter == null || filter.Categories == null)
            {
                return new List<int>();
            }

            var selectedCategoryOids = new List<int>();

            foreach (RecipeFilterCategory recipeFilterCategory in filter.Categories)
            {
                // A group with null or empty FilterItems contributes nothing.
                IList<int> categoryOids = GetSelectedCategoryOidsFromFilterItems(recipeFilterCategory.FilterItems);
                selectedCategoryOids.AddRange(categoryOids);
            }

            return selectedCategoryOids;
        }

        private IList<int> GetSelectedCategoryOidsFromFilterItems(IList<RecipeFilterItem> filterItems)
        {
            if (filterItems == null || filterItems.Count == 0)
            {
                return new List<int>();
            }

            var selectedCategoryOids = new List<int>();

            foreach (RecipeFilterItem recipeFilterItem in filterItems)
            {
                // Unselected items and non-category items, such as cooking time ranges, are
                // ignored here.
                if (!recipeFilterItem.IsSelected || recipeFilterItem.FilterType != RecipeFilterItemFilterType.Category)
                {
                    continue;
                }

                // ReSharper disable once UsePatternMatching SonarQube clean code: Safe Cast and Check
                var recipeSearchCategory = recipeFilterItem.FilterContext as RecipeSearchCategory;

                if (recipeSearchCategory != null)
                {
                    selectedCategoryOids.Add(recipeSearchCategory.Oid);
                }
            }

            return selectedCategoryOids;
        }

        /// <summary>
        /// Groups are scanned in order and the first group holding a selected range wins. A
        /// selected range in an earlier group therefore hides any in later groups.
        /// </summary>
        private RecipeFilterCookingTime GetFirstSelectedCookingTimeFromFilter(RecipeFilter filter)
        {
            if (filter == null || filter.Categories == null)
            {
                return null;
            }

            RecipeFilterCookingTime filterCookingTime = null;

            foreach (RecipeFilterCategory recipeFilterCategory in filter.Categories)
            {
                // Reassigned on every pass, and the loop breaks as soon as a value is found. After
                // a full scan with no selection, the result stays null.
                filterCookingTime = GetFirstSelectedCookingTimeFromFilterItems(recipeFilterCategory.FilterItems);

                if (filterCookingTime != null)
                {
                    break;
                }
            }

            return filterCookingTime;
        }

        /// <summary>
        /// Returns the first item that is selected, typed CookingTime and carries a
        /// RecipeFilterCookingTime context. It returns null for null or empty input, or when no
        /// item qualifies.
        /// </summary>
        private RecipeFilterCookingTime GetFirstSelectedCookingTimeFromFilterItems(IList<RecipeFilterItem> filterItems)
        {
            if (filterItems == null || filterItems.Count == 0)
            {
                return null;
            }

            foreach (RecipeFilterItem recipeFilterItem in filterItems)
            {
                if (!recipeFilterItem.IsSelected || recipeFilterItem.FilterType != RecipeFilterItemFilterType.CookingTime)
                {
                    continue;
                }

                // ReSharper disable once UsePatternMatching SonarQube clean code: Safe Cast and Check
                var filterCookingTime = recipeFilterItem.FilterContext as RecipeFilterCookingTime;

                if (filterCookingTime != null)
                {
                    return filterCookingTime;
                }
            }

            return null;
        }
    }
}
