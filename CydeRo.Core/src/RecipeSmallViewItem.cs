/*
 * Wraps a recipe with its category type fixed to Unknown.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class RecipeSmallViewItem : AbstractRecipeViewItem
    {
        public RecipeSmallViewItem(Recipe recipe) : base(recipe, RecipeCategoryType.Unknown)
        {}
    }
}
