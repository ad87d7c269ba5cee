/*
 * View item that carries only a description text for a cooking step.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsCookingStepOnlyTextViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsCookingStepOnlyTextViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}
		
		public string Description { get; set; }
	}
}
