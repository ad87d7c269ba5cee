/*
 * Kind of a recipe filter item: a category or a cooking time.
 */
namespace CydeRo.Core
{
	public enum RecipeFilterItemFilterType
	{
		Category,
		CookingTime
	}
}
