/*
 * Holds the titles and commands for two ingredient-sharing actions, all assigned after
 * construction.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
	public class RecipeDetailsSharingViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsSharingViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}

		public string ShareIngredientsWithBringTitle { get; set; }
		public IMvxCommand ShareIngredientsWithWeNeedCommand { get; set; }
		public string ShareIngrdientsTitle { get; set; }
		public IMvxCommand ShareIngredientsCommand { get; set; }
	}
}
