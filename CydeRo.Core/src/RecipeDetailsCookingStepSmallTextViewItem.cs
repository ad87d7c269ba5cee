/*
 * View item that carries one cooking step's description text, set after construction.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsCookingStepSmallTextViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsCookingStepSmallTextViewItem(RecipeDetails recipeDetail) : base(recipeDetail)
		{
		}
		
		public string Description { get; set; }
	}
}
