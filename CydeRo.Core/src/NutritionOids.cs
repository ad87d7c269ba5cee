/*
 * Numeric ids for the energy, fat, carbohydrate and protein values in nutrition data.
 */
namespace CydeRo.Core
{
	public static class NutritionOids
	{
		public const int Kcal = 1002101;
		public const int Fat = 1002103;
		public const int Carbohydrate = 1002102;
		public const int Protein = 1002104;
	}
}
