/*
 * View item whose Name is read live from the recipe header's title.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}

		public string Name => RecipeDetail.RecipeHeader.Title;
	}
}
