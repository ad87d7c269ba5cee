/*
 * Builds the absolute URLs the app calls, by joining a base URL from the configuration service
 * with a fixed path. The service endpoints use SoaBaseUrl, then BasePath, then one path constant.
 * Password reset, registration and register confirmation use WebBaseUrl with a language segment
 * instead. The two remaining builders use their own configured bases. Nothing is cached: every
 * getter and method reads the configuration again, so a change to a base URL shows up on the next
 * call.
 */
namespace CydeRo.Core
{
    public class BackendUrlProcessService : AbstractProcessService, IBackendUrlProcessService
    {
        /// <summary>
        /// Prefix placed between SoaBaseUrl and each service path. It is not used by the WebBaseUrl
        /// or WeNeed builders below.
        /// </summary>
        public const string BasePath = "/v1.3";
        public const string AppAuthenticationPath = "/AppAuthentication";
        public const string UserAuthenticationPath = "/Authentication";
        public const string PasswordResetPath = "/Api/ResetPassword";
        public const string RegisterPath = "/Api/RegisterLight";
        public const string ConfirmRegisterPath = "/Api/ConfirmRegisterLight";
        public const string RecipeDetailsPath = "/Recipe";
        public const string RecipeSearchTextPath = "/SimpleRecipeSearch";
        public const string RecipeSearchIngredientsPath = "/RecipeSearch";
		public const string RecipeListsPath = "/RecipeLists";
        public const string RecipeListPath = "/RecipeList";
        public const string RecipeFavoritesListsPath = "/MyFavoriteLists";
        public const string RecipeFavoritesListPath = "/MyFavoriteList";
        public const string RecipeFavoriteUpdatePath = "/RecipeInMyFavoriteList";
        public const string RecipeDetailsNotesUpdatePath = "/MyRecipeNotes";
        public const string ScreensPath = "/Screen";
        public const string VersionInformationPath = "/Version";
        public const string SimilarRecipesPath = "/SimilarRecipes";
        public const string LastViewedRecipesPath = "/LastViewedRecipes";
        public const string UnlockRecipePath = "/UnlockRecipe";
        /// <summary>
        /// This path follows the language segment under the CyvaVio web base, not BasePath.
        /// </summary>
        public const string WeNeedShowRecipePath = "/Rezept/ShowRezept";

        /// <summary>
        /// The only state this class holds. Each URL is built again from it on every access.
        /// </summary>
        private readonly IConfigurationService _configurationService;

        public BackendUrlProcessService(IConfigurationService configurationService)
        {
            _configurationService = configurationService;
        }


		/// <summary>
		/// Each service property joins three parts with no separator added. For a SoaBaseUrl of "B"
		/// this gives "B/v1.3/AppAuthentication". The base must therefore not end in a slash, or
		/// the result holds a double slash.
		/// </summary>
		public string UrlForAppAuthentication
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + AppAuthenticationPath;
			}
		}

		public string UrlForUserAuthentication
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + UserAuthenticationPath;
			}
		}

		public string UrlForRecipeDetails
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + RecipeDetailsPath;
			}

		}

		public string UrlForSimpleRecipeSearch
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + RecipeSearchTextPath;
			}
		}

		public string UrlForRecipeSearch
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + RecipeSearchIngredientsPath;
			}			
		}

		public string UrlForRecipeLists
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + RecipeListsPath;
			}
		}

		public string UrlForRecipeList
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + RecipeListPath;
			}
		}

		public string UrlForRecipeFavoritesLists
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + RecipeFavoritesListsPath;
			}
		}

		public string UrlForRecipeFavoritesList
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + RecipeFavoritesListPath;
			}
		}

		public string UrlForRecipeFavoriteUpdate
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + RecipeFavoriteUpdatePath;
			}
		}

		public string UrlForRecipeDetailsNotes
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + RecipeDetailsNotesUpdatePath;
			}
		}

		public string UrlForScreens
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + ScreensPath;
			}
		}

		public string UrlForVersionInformation
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + VersionInformationPath;
			}
		}

		public string UrlForSimilarRecipes
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + SimilarRecipesPath;
			}
		}

		public string UrlForLastViewedRecipes
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + LastViewedRecipesPath;
			}
		}

		public string UrlForUnlockRecipe
		{
			get
			{
				return _configurationService.SoaBaseUrl + BasePath + UnlockRecipePath;
			}
		}

		/// <summary>
		/// The language goes between WebBaseUrl and the path. For WebBaseUrl "W" and language "fr"
		/// the result is "W/fr/Api/ResetPassword". The language is inserted as given, so callers
		/// choose its casing.
		/// </summary>
		public string UrlForPasswordReset(string language)
		{
			return _configurationService.WebBaseUrl + "/" + language + PasswordResetPath;
		}

		public string UrlForRegister(string language)
		{
			return _configurationService.WebBaseUrl + "/" + language + RegisterPath;
		}

		public string UrlForConfirmRegister(string language)
		{
			return _configurationService.WebBaseUrl + "/" + language + ConfirmRegisterPath;
		}

		/// <summary>
		/// Appends three query parameters to WeNeedSupportWebBaseUrl in a fixed order. The values
		/// are concatenated as given, with no URL encoding applied here. For recipeUrl "r",
		/// baseQuantity "4" and requestedQuantity "2" the result is
		/// "?recipe=r&amp;baseQuantity=4&amp;requestedQuantity=2" after the base.
		/// </summary>
		public string UrlForWeNeedSupportBaseUrl(string recipeUrl, string baseQuantity, string requestedQuantity)
		{
			return _configurationService.WeNeedSupportWebBaseUrl + "?recipe=" + recipeUrl +
				"&baseQuantity=" + baseQuantity +
				"&requestedQuantity=" + requestedQuantity;
		}

		/// <summary>
		/// For base "C", language "de" and recipeId "7" the result is "C/de/Rezept/ShowRezept/7".
		/// </summary>
		public string UrlForWeNeedCyvaVioRecipe(string language, string recipeId)
		{
			return _configurationService.WeNeedCyvaVioWebBasedUrl + "/" + language + WeNeedShowRecipePath
				+ "/" + recipeId;
		}
	}
}
