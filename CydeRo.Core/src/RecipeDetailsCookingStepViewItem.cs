/*
 * View item for a cooking step with a title, a description and images, all assigned after
 * construction.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
	public class RecipeDetailsCookingStepViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsCookingStepViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}

		public string Title { get; set; }
		public string Description { get; set; }
		public IList<RecipeImage> Images { get; set; }
	}
}
