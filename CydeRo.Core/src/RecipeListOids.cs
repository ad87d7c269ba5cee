/*
 * Long ids of today's current magazine recipe lists, normal and gluten-free.
 */
namespace CydeRo.Core
{
	public static class RecipeListOids
	{
		public const long TodayCurrentMagazineRecipes = 2050005;
		public const long TodayGlutenfreeCurrentMagazineRecipes = 2050049;
	}
}
