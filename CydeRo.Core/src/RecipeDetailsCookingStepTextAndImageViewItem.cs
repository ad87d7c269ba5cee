/*
 * View item for a cooking step that pairs a description with a list of recipe images.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
	public class RecipeDetailsCookingStepTextAndImageViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsCookingStepTextAndImageViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}

		public string Description { get; set; }
		public IList<RecipeImage> Images { get; set; }
	}
}
