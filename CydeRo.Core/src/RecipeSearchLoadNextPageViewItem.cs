/*
 * A view item whose button title is the localized loading-more-results text, read from resources
 * on every access.
 */
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeSearchLoadNextPageViewItem : ViewItem
    {
        public string ButtonTitle 
        { 
            get 
            {
                return NMResources.GetString(ResourceIds.RecipeSearchIsLoadingMoreResultsTitle);
            } 
        }
    }
}
