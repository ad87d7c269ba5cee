/*
 * View item adding nothing beyond the recipe details its base stores.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsIngredientsSpacerViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsIngredientsSpacerViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}
	}
}
