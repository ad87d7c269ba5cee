/*
 * Lists the two cookbook orderings offered: by name or by date.
 */
namespace CydeRo.Core
{
    public enum CookbookSortOption
    {
        Name,
        Date
    }
}
