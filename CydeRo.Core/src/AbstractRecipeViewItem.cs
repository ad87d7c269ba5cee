/*
 * Wraps a Recipe for data binding, exposing its fields as read-only properties, a favourite flag
 * that writes through to the recipe and raises a change notification, and two command slots that
 * the owner assigns. The number formatter is resolved from the MvvmCross container in the
 * constructor, so INumberFormattingService must be registered before any item is created.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using QuasaDex.Resources.Core;
using System;
using System.Collections.Generic;
using System.Text;

namespace CydeRo.Core
{
    public abstract class AbstractRecipeViewItem : ViewItem
    {
        protected readonly Recipe _recipe;
        protected readonly RecipeCategoryType _recipeCategoryType;
        protected readonly INumberFormattingService _numberFormattingService;

        /// <summary>
        /// When the category is omitted it defaults to Unknown.
        /// </summary>
        protected AbstractRecipeViewItem(Recipe recipe, RecipeCategoryType recipeCategoryType = RecipeCategoryType.Unknown)
        {
            _recipe = recipe;
            _recipeCategoryType = recipeCategoryType;
            _numberFormattingService = Mvx.Resolve<INumberFormattingService>();
        }

        public Recipe Recipe {
            get { return _recipe; }
        }

        public RecipeCategoryType RecipeCategoryType {
            get { return _recipeCategoryType; }
        }

        public string RecipeId {
            get { return _recipe.Id; }
        }

        public string DisplayName {
            // A null name becomes an empty string, so callers such as the cookbook filter can run
            // string methods on it without a null check.
            get { return _recipe.Name ?? string.Empty; }
        }

        public IList<RecipeImage> Images {
            get { return _recipe.RecipeImages; }
        }

        public string TimeToCookDisplayString {
            get { return _numberFormattingService.GetTimeToCookString(_recipe.CookingTimeActiveInMinutes, _recipe.CookingTimeTotalInMinutes); }
        }

        public string IsVegetarianInfoString {
            get { return NMResources.GetString("CookbookIsVegetarianInfoString"); }
        }

        public bool IsVegetarian
        {
            get { return _recipe.IsVegetarian; }
        }

        public bool IsFavorite {
            get { return _recipe.IsFavorite; }
            // Only the wrapped recipe is changed and bindings notified; nothing is saved here.
            set {
                _recipe.IsFavorite = value;
                RaisePropertyChanged(nameof(IsFavorite));
            }
        }

        public bool IsPremiumRecipe {
            // A recipe counts as premium exactly when CanAccessRecipeDetails is false.
            get { return !_recipe.CanAccessRecipeDetails; }
        }

        /// <summary>
        /// Unlike the recipe-derived properties around it, this checks for a null recipe; an item
        /// with no recipe or an empty Id is interim.
        /// </summary>
        public bool IsInterim => _recipe == null || string.IsNullOrEmpty(_recipe.Id);

        public DateTime DateRecipeMarkedFavorite {
            get { return _recipe.DateRecipeMarkedFavorite; }
        }

        public IMvxCommand ToggleFavoriteCommand { get; set; }

        public IMvxCommand ItemClickCommand { get; set; }
    }
}
