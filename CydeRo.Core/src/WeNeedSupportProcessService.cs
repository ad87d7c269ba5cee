/*
 * Builds a support sharing link for a recipe. It reads the selected language, builds the recipe
 * URL from the lowercase language code and recipe id, escapes that whole URL, and embeds it with
 * the base and requested quantities into the support base URL.
 */
using System;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public class WeNeedSupportProcessService : IWeNeedSupportProcessService
    {
        private readonly IBackendUrlProcessService _urlProcessService;
        private readonly ILanguageProcessService _languageProcessService;

        public WeNeedSupportProcessService(IBackendUrlProcessService urlProcessService, ILanguageProcessService languageProcessService)
        {
            _urlProcessService = urlProcessService;
            _languageProcessService = languageProcessService;
        }

		public async Task<string> GetWeNeedShareUrl(string recipeId, string baseQuantity, string requestedQuantity)
		{
			var selectedLanguage = await _languageProcessService.GetSelectedLanguage();
			var cyvaVioRecipeUrl = _urlProcessService.UrlForWeNeedCyvaVioRecipe(selectedLanguage.CodeInLowerCase, recipeId);
			// Uri.EscapeDataString percent-encodes characters such as ':' and '/', so the recipe
			// URL can be carried as a single value inside the outer URL.
			var escapedCyvaVioRecipeUrl = Uri.EscapeDataString(cyvaVioRecipeUrl);
			return _urlProcessService.UrlForWeNeedSupportBaseUrl(escapedCyvaVioRecipeUrl, baseQuantity, requestedQuantity);
        }
    }
}
