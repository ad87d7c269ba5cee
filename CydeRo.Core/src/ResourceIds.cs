/*
 * Constants naming the texts for recipe lists and recipe search, in no-results and loading states;
 * each value is spelled exactly as its constant's name.
 */
namespace CydeRo.Core
{
    /// <summary>
    /// Keys of string resources, for NMResources.GetString.
    /// </summary>
    public static class ResourceIds
    {
        public const string CommonRecipes = "CommonRecipes";
        public const string RecipeSearchNoResultsTitle = "RecipeSearchNoResultsTitle";
        public const string RecipeSearchNoResultDescription = "RecipeSearchNoResultDescription";
        public const string RecipeSearchIsLoadingMoreResultsTitle = "RecipeSearchIsLoadingMoreResultsTitle";
    }
}
