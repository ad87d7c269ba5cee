/*
 * Holds the app's language choice. The choice is stored as a code in user preferences, and an
 * in-memory list of supported languages carries a selected flag. InitializeSelectedLanguage must
 * run before the getters are used. It makes sure a code is stored, pushes the code to the strings
 * service, and rebuilds the list. SelectLanguage updates the flags and the preference, then calls
 * InitializeSelectedLanguage again, so the list is replaced with new Language objects. Language
 * wraps one code and derives the parameter, path and locale strings from it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuasaDex.Resources.Core;
using QuasaDex.Resources.Core.I18n;

namespace CydeRo.Core
{
	public class LanguageProcessService : AbstractProcessService, ILanguageProcessService
	{
		private readonly IUserPreferencesDataService _userPreferencesDataService;
	    private readonly INMStringsService _stringsService;
	    private readonly INMLocaleService _localeService;
		/// <summary>
		/// Empty until InitializeSelectedLanguage runs. The same list instance is cleared and
		/// refilled rather than replaced, so GetLanguages hands out a live reference.
		/// </summary>
		private readonly IList<Language> _supportedLanguages = new List<Language>();

		public LanguageProcessService(IUserPreferencesDataService userPreferencesDataService,
		                              INMStringsService stringsService,
		                              INMLocaleService localeService)
		{
			_userPreferencesDataService = userPreferencesDataService;
			_stringsService = stringsService;
			_localeService = localeService;
		}

		public void InitializeSelectedLanguage()
		{
			// Runs first so the preference read below is filled in whenever this method itself
			// sets it.
			EnsureSelectedLanguageInPreferences();

            var selectedLanguage = _userPreferencesDataService.SelectedLanguageCode;

            if (selectedLanguage != null)
            {
                // The strings service gets the lowercased enum name, for example Fr becomes "fr".
                _stringsService.PreferredLanguage = ((LanguageCode)selectedLanguage).ToString().ToLower();
                InitializeSupportedLanguages((LanguageCode)selectedLanguage);
            }
		}

		public Task<IList<Language>> GetLanguages()
		{
			return Task.FromResult(_supportedLanguages);
		}

		public Task<Language> GetSelectedLanguage()
		{
			return Task.FromResult(GetSelectedLanguageBlocking());
		}

		/// <summary>
		/// Returns the entry flagged as selected, or the first entry if none is flagged. It indexes
		/// position 0, so calling it before the list is filled throws ArgumentOutOfRangeException.
		/// </summary>
		public Language GetSelectedLanguageBlocking()
		{
			var language = _supportedLanguages.FirstOrDefault(l => l.IsCurrentlySelectedLanguage);

			return language ?? _supportedLanguages[0];
		}

		/// <summary>
		/// Expects one entry to be flagged as selected, because its Code is read without a null
		/// check. Choosing the language that is already selected returns at once and leaves the
		/// preferences untouched.
		/// </summary>
		public Task SelectLanguage(Language language)
		{
		    var alreadySelectedLanguage = _supportedLanguages.FirstOrDefault(l => l.IsCurrentlySelectedLanguage);

		    if (language.Code == alreadySelectedLanguage.Code)
		    {
		        return Task.FromResult(true);
		    }

		    alreadySelectedLanguage.IsCurrentlySelectedLanguage = false;

		    // The match is made by code, so a Language object from an earlier list still selects
		    // the right entry.
		    var languageForCode = _supportedLanguages.FirstOrDefault(l => l.Code == language.Code);

		    if (languageForCode != null)
		    {
		        languageForCode.IsCurrentlySelectedLanguage = true;
		    }

		    _userPreferencesDataService.SelectedLanguageCode = language.Code;

		    // Rebuilds the list from the stored code. Language objects returned earlier are no
		    // longer in the list after this call.
		    InitializeSelectedLanguage();

		    return Task.FromResult(true);
		}

		/// <summary>
		/// Only acts when no code is stored yet. A device locale of "fr", in any casing, stores Fr.
		/// Every other locale, including a null one, stores De.
		/// </summary>
		private void EnsureSelectedLanguageInPreferences()
		{
            if (_userPreferencesDataService.SelectedLanguageCode == null)
            {
				LanguageCode selectedLanguageCode;

                if (string.Equals(_localeService.LanguageCode, LanguageCode.Fr.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    selectedLanguageCode = LanguageCode.Fr;
                }
				else
                {
                    selectedLanguageCode = LanguageCode.De;
                }

                _userPreferencesDataService.SelectedLanguageCode = selectedLanguageCode;
            }
		}

		/// <summary>
		/// Always exactly two entries, German first and then French. At most one of them is
		/// flagged, the one matching selectedLanguage.
		/// </summary>
		private void InitializeSupportedLanguages(LanguageCode selectedLanguage)
		{
			_supportedLanguages.Clear();

			_supportedLanguages.Add(new Language(LanguageCode.De, "LanguageNameGerman", selectedLanguage == LanguageCode.De));
			_supportedLanguages.Add(new Language(LanguageCode.Fr, "LanguageNameFrench", selectedLanguage == LanguageCode.Fr));
		}
	}

	/// <summary>
	/// Carries a language code, a resource key for its display name, and a mutable selected flag.
	/// </summary>
	public class Language
	{
		private string _displayStringKey;

		public Language(LanguageCode code, string displayStringKey, bool isCurrentlySelectedLanguage)
		{
			Code = code;
			_displayStringKey = displayStringKey;
			IsCurrentlySelectedLanguage = isCurrentlySelectedLanguage;
		}

		public LanguageCode Code { get; private set; }

		public string BackendParameterValue =>
            Code.ToString();

		public string SsoPathComponentValue =>
		    CodeInLowerCase;

		/// <summary>
		/// Appends a Swiss region subtag and lowercases the whole string. For Fr this gives
		/// "fr-ch".
		/// </summary>
		public string CodeWithRegionSubtag =>
		    (BackendParameterValue + "-ch").ToLower();

		public string CodeInLowerCase =>
		    Code.ToString().ToLowerInvariant();

		/// <summary>
		/// Looked up from resources on every read, so the text follows the strings service's
		/// current language.
		/// </summary>
		public string Name =>
		    NMResources.GetString(_displayStringKey);

		public bool IsCurrentlySelectedLanguage { get; set; }
	}
}
