/*
 * View item carrying a sub-recipe heading title that is set after construction.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsSubRecipeTitleViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsSubRecipeTitleViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}

		public string Title { get; set; }
	}
}
