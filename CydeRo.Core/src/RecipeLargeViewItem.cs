/*
 * Recipe view item that passes the recipe and category (default Unknown) straight to its base.
 */
namespace CydeRo.Core
{
	public class RecipeLargeViewItem : AbstractRecipeViewItem
	{
		public RecipeLargeViewItem(Recipe recipe, RecipeCategoryType recipeCategoryType = RecipeCategoryType.Unknown) : base(recipe, recipeCategoryType)
		{
		}
	}
}
