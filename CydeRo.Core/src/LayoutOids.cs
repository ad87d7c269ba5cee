/*
 * Numeric ids for recipe list layouts, spaced ten apart starting at 10000.
 */
namespace CydeRo.Core
{
	public static class LayoutOids
	{
		#region Recipe Lists

		public const int RecipeListLargePager = 10000;
		public const int RecipeListLarge = 10010;
		public const int RecipeListSmallQuad = 10020;
		public const int RecipeListSmall = 10030;

		#endregion
	}
}
