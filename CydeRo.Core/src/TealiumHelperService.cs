/*
 * Turns a screen name, passed as the nameof of a view model, into analytics labels by looking it
 * up in four tables that are built only in the constructor. It also gathers user and device
 * context (login status, user id, language, subscription type and platform) by forwarding to
 * injected services. GetSiteTemplateForScreenName is the only lookup that is async, because it
 * first compares the given url with the registration URL. SelectedTabIndex is state that callers
 * set, and SelectedTabName reads it later.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;

namespace CydeRo.Core
{
	/// <summary>
	/// Maps view model names to the labels that tag screens and events for web analytics. Unknown
	/// screen names yield null rather than throwing.
	/// </summary>
	public class TealiumHelperService : ITealiumHelperService
	{
		/// <summary>
		/// These are the values GetSiteTemplateForScreenName can return. RegistrationSiteTemplate
		/// is reached only through the url match, never through SiteTemplatesDictionary.
		/// </summary>
		private const string HomeSiteTemplate = "home";
		private const string CategorySiteTemplate = "category";
		private const string SearchSiteTemplate = "search";
		private const string ContentSiteTemplate = "content";
		private const string AccountSiteTemplate = "account";
		private const string ServiceSiteTemplate = "service";
		private const string LoginSiteTemplate = "login";
		private const string RegistrationSiteTemplate = "registration";

		/// <summary>
		/// Section labels are sent verbatim. SiteSection3Profile is also reused as the fourth entry
		/// of TabNames.
		/// </summary>
		private const string SiteSection3Home = "Home";
		private const string SiteSection3Magazine = "Magazin";
		private const string SiteSection3Search = "Suche";
		private const string SiteSection3Recipes = "Rezepte";
		private const string SiteSection3Profile = "Profil";
		private const string SiteSection3CookBook = "Rezeptbuch";
		private const string SiteSection3Service = "Service";
		private const string SiteSection4SearchResults = "Suchergebnisseiten";
		private const string SiteSection4Login = "Login";
		private const string SiteSection4Notifications = "Mitteilungen";
		private const string SiteSection4Language = "Sprache";
		private const string SiteSection4Camera = "Kamera";
		private const string SiteSection4WebView = "WebView";

		/// <summary>
		/// PlatformInformation returns one of these two, or an empty string.
		/// </summary>
		private const string PlaftormInformationIOS = "cyvavio-ios";
		private const string PlaftormInformationDroid = "cyvavio-android";

		/// <summary>
		/// GetUserLoginStatus picks one of these from the authentication service's logged-in flag.
		/// </summary>
		private const string RegisteredUserInfo = "registered";
		private const string UnregisteredUserInfo = "anonymous";

		/// <summary>
		/// Some of these share text with section constants, such as RecipeEventCategory and
		/// SiteSection3Recipes. They are still separate constants, so editing one does not change
		/// the other.
		/// </summary>
		private const string RecipeEventCategory = "Rezepte";
		private const string HomeEventCategory = "Home";
		private const string ProfileEventCategory = "Profile";
		private const string SearchEventCategory = "Suche";
		private const string CookBookEventCategory = "Rezeptbuch";
		private const string VideoEventCategory = "Video";
		private const string RatingEventCategory = "Rating";

		private readonly IAuthenticationProcessService _authenticationProcessService;
		private readonly INMDeviceInfoService _deviceInfoService;
		private readonly ILanguageProcessService _languageProcessService;
		private readonly IWebViewUrlProcessService _webViewUrlProcessService;
		private ISubscriptionProcessService _subscriptionProcessService;

		private readonly IList<string> TabNames;
		/// <summary>
		/// All four tables use the default string comparer, which is ordinal and case-sensitive.
		/// Callers must pass exactly the nameof string, and renaming a view model class changes its
		/// key.
		/// </summary>
		private readonly IDictionary<string, string> SiteTemplatesDictionary;
		private readonly IDictionary<string, string> SiteSection3Dictionary;
		private readonly IDictionary<string, string> SiteSection4Dictionary;
		private readonly IDictionary<string, string> EventCategoryDictionary;

		/// <summary>
		/// Throws when SelectedTabIndex is outside 0..3, the four entries of TabNames.
		/// </summary>
		public string SelectedTabName => TabNames[SelectedTabIndex];

		public string PlatformInformation
		{
			// Platforms other than iOS and Android get an empty string.
			get
			{
				// The platform is read from the device service on every get and is not cached.
				var platform = _deviceInfoService.Platform;
				var platformInformation = string.Empty;
				if (platform == NMPlatform.iOS)
				{
					platformInformation = PlaftormInformationIOS;
				} else if (platform == NMPlatform.Android)
				{
					platformInformation = PlaftormInformationDroid;
				}
				return platformInformation;
			}
		}

		/// <summary>
		/// Nothing checks the index when it is set. An out-of-range value only fails later, when
		/// SelectedTabName is read.
		/// </summary>
		public int SelectedTabIndex { get; set; }

		/// <summary>
		/// The services are stored without null checks, so a null dependency only fails when the
		/// method that uses it is called. A duplicate key in any collection initializer below makes
		/// Add throw ArgumentException during construction.
		/// </summary>
		public TealiumHelperService(IAuthenticationProcessService authenticationProcessService, ILanguageProcessService languageProcessService, INMDeviceInfoService deviceInfoService, IWebViewUrlProcessService webViewUrlProcessService, ISubscriptionProcessService subscriptionProcessService)
		{
			// The order must match the tab bar order, since SelectedTabIndex indexes this list
			// directly.
			TabNames = new List<string>
			{
				"Heute",
				"Suche",
				"Rezeptbuch",
				SiteSection3Profile
			};
			// SiteTemplatesDictionary and SiteSection3Dictionary hold the same fourteen screens,
			// so a new screen should go into both. For example, LoginViewModel and
			// UserProfileViewModel both give "login", then SiteSection3Profile, then
			// SiteSection4Login.
			SiteTemplatesDictionary = new Dictionary<string, string>
			{
				{ nameof(TodayViewModel), HomeSiteTemplate },
				{ nameof(NewspaperRecipesViewModel), CategorySiteTemplate },
				{ nameof(RecipeSearchViewModel), SearchSiteTemplate },
				{ nameof(RecipeSearchResultsViewModel), SearchSiteTemplate },
				{ nameof(RecipeDetailsViewModel), ContentSiteTemplate },
				{ nameof(RecipeCookingModeViewModel), ContentSiteTemplate },
				{ nameof(ProfileViewModel), AccountSiteTemplate },
				{ nameof(LoginViewModel), LoginSiteTemplate },
				{ nameof(UserProfileViewModel), LoginSiteTemplate },
				{ nameof(NotificationSettingsViewModel), AccountSiteTemplate },
				{ nameof(LanguageSelectionViewModel), AccountSiteTemplate },
				{ nameof(CookbookViewModel), AccountSiteTemplate },
				{ nameof(ScanRecipeViewModel), AccountSiteTemplate },
				{ nameof(WebViewViewModel), ServiceSiteTemplate }
			};
			SiteSection3Dictionary = new Dictionary<string, string>
			{
				{ nameof(TodayViewModel), SiteSection3Home },
				{ nameof(NewspaperRecipesViewModel), SiteSection3Magazine },
				{ nameof(RecipeSearchViewModel), SiteSection3Search },
				{ nameof(RecipeSearchResultsViewModel), SiteSection3Search },
				{ nameof(RecipeDetailsViewModel), SiteSection3Recipes },
				{ nameof(RecipeCookingModeViewModel), SiteSection3Recipes },
				{ nameof(ProfileViewModel), SiteSection3Profile },
				{ nameof(LoginViewModel), SiteSection3Profile },
				{ nameof(UserProfileViewModel), SiteSection3Profile },
				{ nameof(NotificationSettingsViewModel), SiteSection3Profile },
				{ nameof(LanguageSelectionViewModel), SiteSection3Profile },
				{ nameof(CookbookViewModel), SiteSection3CookBook },
				{ nameof(ScanRecipeViewModel), SiteSection3CookBook },
				{ nameof(WebViewViewModel), SiteSection3Service }
			};
			// Only screens with a fourth-level section appear here; every other screen name yields
			// null.
			SiteSection4Dictionary = new Dictionary<string, string>
			{
				{ nameof(RecipeSearchResultsViewModel), SiteSection4SearchResults },
				{ nameof(LoginViewModel), SiteSection4Login },
				{ nameof(UserProfileViewModel), SiteSection4Login },
				{ nameof(NotificationSettingsViewModel), SiteSection4Notifications },
				{ nameof(LanguageSelectionViewModel), SiteSection4Language },
				{ nameof(ScanRecipeViewModel), SiteSection4Camera },
				{ nameof(WebViewViewModel), SiteSection4WebView }
			};
			// This table's keys differ from the site tables. It adds sub-view models and
			// RatingViewModel, but leaves out ProfileViewModel, UserProfileViewModel,
			// NotificationSettingsViewModel and LanguageSelectionViewModel, so those get a null
			// event category. WebViewViewModel maps to VideoEventCategory here but to the Service
			// section in the site tables.
			EventCategoryDictionary = new Dictionary<string, string>()
			{
				{ nameof(TodayViewModel), HomeEventCategory },
				{ nameof(NewspaperRecipesViewModel), HomeEventCategory },
				{ nameof(RecipeSearchViewModel), SearchEventCategory },
				{ nameof(RecipeSearchResultsViewModel), SearchEventCategory },
				{ nameof(CookbookViewModel), CookBookEventCategory },
				{ nameof(RecipeDetailsViewModel), RecipeEventCategory },
				{ nameof(RecipeDetailsUnlockedSubViewModel), RecipeEventCategory },
				{ nameof(RecipeDetailsResetPasswordSubViewModel), RecipeEventCategory },
				{ nameof(RecipeDetailsLoginSubViewModel), RecipeEventCategory },
				{ nameof(RecipeCookingModeViewModel), RecipeEventCategory },
				{ nameof(LoginViewModel), ProfileEventCategory },
				{ nameof(UnlockedRecipeViewModel), CookBookEventCategory },
				{ nameof(WebViewViewModel), VideoEventCategory },
				{ nameof(ScanRecipeViewModel), CookBookEventCategory },
				{ nameof(RatingViewModel), RatingEventCategory }
			};
			_authenticationProcessService = authenticationProcessService;
			_languageProcessService = languageProcessService;
			_deviceInfoService = deviceInfoService;
			_webViewUrlProcessService = webViewUrlProcessService;
			_subscriptionProcessService = subscriptionProcessService;
		}

		/// <summary>
		/// If url does not match the registration URL, a null screenName makes TryGetValue throw
		/// ArgumentNullException.
		/// </summary>
		public async Task<string> GetSiteTemplateForScreenName(string screenName, string url = null)
		{
			var siteTemplate = string.Empty;
			// The registration URL is fetched on every call, even when no url is passed.
			var urlForRegistration = await _webViewUrlProcessService.GetUrlForRegistrationOfNewAccount();
			// A web view showing the new-account registration page is labelled "registration"
			// regardless of screenName.
			if (string.Equals(url, urlForRegistration))
			{
				// string.Equals(string, string) is ordinal and case-sensitive, and it treats two
				// nulls as equal. So a call without url also lands here when the registration URL
				// comes back null. A URL that differs only by case or a trailing slash falls
				// through to the table.
				siteTemplate = RegistrationSiteTemplate;
			} else
			{
				// TryGetValue sets siteTemplate to null on a miss, so the empty-string default is
				// never returned for an unknown screen.
				SiteTemplatesDictionary.TryGetValue(screenName, out siteTemplate);
			}
			return siteTemplate;
		}

		/// <summary>
		/// This holds for all four lookups: an unknown screenName returns null, but a null
		/// screenName throws ArgumentNullException from TryGetValue.
		/// </summary>
		public string GetSiteSection3ForScreenName(string screenName)
		{
			var siteSection = string.Empty;
			// On a miss TryGetValue overwrites the default with null, so callers must handle null
			// rather than an empty string.
			SiteSection3Dictionary.TryGetValue(screenName, out siteSection);
			return siteSection;
		}

		public string GetSiteSection4ForScreenName(string screenName)
		{
			var siteSection = string.Empty;
			// Screens outside the seven listed keys, such as RecipeDetailsViewModel, come back
			// null.
			SiteSection4Dictionary.TryGetValue(screenName, out siteSection);
			return siteSection;
		}

		public string GetEventCategoryForScreenName(string screenName)
		{
			// For example, ProfileViewModel has the "account" site template but no entry here, so
			// this returns null for it.
			var eventCategory = string.Empty;
			EventCategoryDictionary.TryGetValue(screenName, out eventCategory);
			return eventCategory;
		}

		public async Task<string> GetUserLoginStatus()
		{
			// await binds tighter than the conditional operator, so the awaited bool chooses
			// between the two constants.
			return await _authenticationProcessService.IsUserLoggedIn() ? RegisteredUserInfo : UnregisteredUserInfo;
		}

		public async Task<string> GetUserId()
		{
			// The authentication service's value is passed through unchanged. There is no login
			// check here, so for an anonymous user the result is whatever that service returns.
			return await _authenticationProcessService.GetUserId();
		}

		public async Task<string> GetLanguage()
		{
			// The selected language is fetched fresh on each call, so GetLanguage and
			// GetLanguageCode can reflect different selections if the language changes between the
			// two calls.
			var selectedLanguage = await _languageProcessService.GetSelectedLanguage();
			var languageCode = selectedLanguage.Code;

			var language = string.Empty;
			// With no language chosen (LanguageCode.Unknown) an empty string is reported instead of a
			// code.
			if (languageCode != LanguageCode.Unknown)
			{
				// The backend value is upper-cased, so for example "de" is reported as "DE".
				language = selectedLanguage.BackendParameterValue.ToUpper();
			}
			return language;
		}

		public async Task<string> GetLanguageCode()
		{
			var selectedLanguage = await _languageProcessService.GetSelectedLanguage();
			var languageCode = selectedLanguage.Code;

			var language = string.Empty;
			if (languageCode != LanguageCode.Unknown)
			{
				// Unlike GetLanguage, this reports the region-tagged code as it is, without
				// upper-casing. The Unknown rule and the empty-string fallback are the same.
				language = selectedLanguage.CodeWithRegionSubtag;
			}
			return language;
		}

		public async Task<SubscriptionType> GetSubscriptionType()
		{
			// The subscription service's result is forwarded unchanged. This is the only member
			// that returns a SubscriptionType rather than a string label.
			return await _subscriptionProcessService.GetSubscriptionType();
		}
	}
}
