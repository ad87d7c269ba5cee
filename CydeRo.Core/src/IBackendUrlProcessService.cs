/*
 * Supplies the backend addresses the other services call. Fixed endpoints are read-only string
 * properties. Password reset, registration and support pages are methods, because their address
 * depends on a language, a recipe id or quantity values passed in.
 */
namespace CydeRo.Core
{
    public interface IBackendUrlProcessService
    {
        string UrlForAppAuthentication { get; }
        string UrlForUserAuthentication { get; }
        string UrlForRecipeDetails { get; }
        string UrlForSimpleRecipeSearch { get; }
        string UrlForRecipeSearch { get; }
        string UrlForRecipeLists { get; }
        string UrlForRecipeList { get; }
        string UrlForRecipeFavoritesLists { get; }
        string UrlForRecipeFavoritesList { get; }
        string UrlForRecipeFavoriteUpdate { get; }
        string UrlForRecipeDetailsNotes { get; }
        string UrlForScreens { get; }
        string UrlForVersionInformation { get; }
        string UrlForSimilarRecipes { get; }
        string UrlForLastViewedRecipes { get; }
        string UrlForUnlockRecipe { get; }

        string UrlForPasswordReset(string language);

        string UrlForRegister(string language);

        string UrlForConfirmRegister(string language);

        /// <summary>
        /// The quantities arrive as strings, so callers format the numbers before passing them in.
        /// </summary>
        string UrlForWeNeedSupportBaseUrl(string recipeUrl, string baseQuantity, string requestedQuantity);

        string UrlForWeNeedCyvaVioRecipe(string language, string recipeId);
    }
}
