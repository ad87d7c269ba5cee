/*
 * View item with no data of its own beyond the recipe details its base stores.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsDividerViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsDividerViewItem(RecipeDetails recipeDetail) : base(recipeDetail)
		{
		}
	}
}
