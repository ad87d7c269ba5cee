/*
 * Groups that recipe filter categories belong to; Undefined has value zero and is the default.
 */
namespace CydeRo.Core
{
	public enum RecipeFilterCategoryGroup
	{
		Undefined,
		Grocery,
		Dish,
		CookingTime,
		Nutrition
	}
}
