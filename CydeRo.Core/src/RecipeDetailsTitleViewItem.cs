/*
 * View item carrying one title string, set after construction.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsTitleViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsTitleViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}

		public string Title { get; set; }
	}
}
