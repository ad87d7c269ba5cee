/*
 * Base view item that keeps the recipe details it was built from, read-only, for subclasses.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
	public class AbstractRecipeDetailsViewItem : ViewItem
	{
		public AbstractRecipeDetailsViewItem(RecipeDetails recipeDetails)
		{
			RecipeDetail = recipeDetails;
		}

		protected RecipeDetails RecipeDetail { get; }
	}
}
