/*
 * View item for a cooking step holding a title and a description, both set after construction.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsCookingStepTitleAndTextViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsCookingStepTitleAndTextViewItem(RecipeDetails recipeDetail) : base(recipeDetail)
		{
		}

		public string Title { get; set; }
		public string Description { get; set; }
	}
}
