/*
 * View state of recipe search: the default, or text search.
 */
namespace CydeRo.Core
{
	public enum RecipeSearchViewState
	{
		Default,
		TextSearch
	}
}
