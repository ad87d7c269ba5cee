/*
 * String keys that name the search filter and the cookbook filter.
 */
namespace CydeRo.Core
{
	public static class RecipeFilterIdentifier
	{
		public const string SearchFilter = "Search";
		public const string CookbookFilter = "Cookbook";
	}
}
