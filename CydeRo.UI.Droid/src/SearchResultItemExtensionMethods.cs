/*
 * Converts a scanner SDK search result item into the app's RecipeScanResult, copying its ids,
 * texts and image URL field by field.
 */
using CydeRo.Core;
using System.Linq;

namespace CydeRo.UI.Droid
{
    public static class SearchResultItemExtensionMethods
    {
        public static RecipeScanResult ToRecipeScanResult(this Com.Fenlaria.Reader.Livescanner.Search.SearchResultItem item)
        {
            // Each Oid's IntValue becomes a decimal string, so 42 becomes "42".
            return new RecipeScanResult
            {
                Id = item.ItemUuid,
                ImageSHA1 = item.ImageId,
                Title = item.Title,
                Subtitle = item.Detail,
                ThumbnailUrl = item.ImageUrl,
                Oids = item.Oids.Select(x => x.IntValue().ToString()).ToList()
            };
        }
    }
}
