/*
 * Computes the height of the title item on the recipe details screen from a ViewItem.
 */
namespace CydeRo.Core
{
    public interface IViewItemHeightCalculatorService
	{
		int CalculateRecipeDetailsTitleViewItemHeight (ViewItem viewItem);
	}
}
