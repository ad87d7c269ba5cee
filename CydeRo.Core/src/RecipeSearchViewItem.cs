/*
 * A recipe view item for search results that always passes RecipeCategoryType.Unknown to its base.
 */
namespace CydeRo.Core
{
    public class RecipeSearchViewItem : AbstractRecipeViewItem
    {
        public RecipeSearchViewItem(Recipe recipe) : base(recipe, RecipeCategoryType.Unknown) { }
    }
}
