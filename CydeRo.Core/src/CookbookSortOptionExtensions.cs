/*
 * Turns a cookbook sort option into its localized title by looking up a resource key for Name or
 * Date; any other value gives an empty string, not an exception.
 */
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public static class CookbookSortOptionExtensions
    {
        public static string ToDisplayString(this CookbookSortOption cookbookSortOption)
        {
            switch (cookbookSortOption)
            {
                case CookbookSortOption.Name:
                    return NMResources.GetString("CookbookRecipeSortOptionNameTitle");

                case CookbookSortOption.Date:
                    return NMResources.GetString("CookbookRecipeSortOptionDateTitle");

                default:
                    return string.Empty;
            }
        }
    }
}
