/*
 * Measures the width of ingredient amount text and checks whether a cooking-mode ingredient string
 * fits on one line.
 */
namespace CydeRo.Core
{
    public interface IStringWidthCalculatorService
    {
        float CalculateWidthOfIngredientAmount(string str);

        bool DoesCookingModeIngredientStringFitInALine(string str);
    }
}
