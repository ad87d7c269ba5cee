/*
 * Builds the URL strings that web views open, from the configured web base URL and the selected
 * language, both read fresh on every call. Plain links mark the language either as a "/de" or
 * "/fr" prefix or as a "_d" or "_f" suffix on the path: German selects the first form of each, and
 * any other language selects the second. SSO links pass the target path, the stored credentials
 * and the current UTC time to the SSO service, then place its result under a language-specific
 * "/sso/go/" path. Legal information is the only link that returns a bundled asset path instead.
 */
using System;
using System.Threading.Tasks;

namespace CydeRo.Core;

public class WebViewUrlProcessService : AbstractProcessService, IWebViewUrlProcessService
{
    private readonly IConfigurationService _configurationService;
    private readonly ILanguageProcessService _languageProcessService;
    private readonly IAuthenticationProcessService _authenticationProcessService;
    private readonly ISsoService _ssoService;
    private readonly IAssetFileStreamService _assetFileStreamService;

    public WebViewUrlProcessService(IConfigurationService configurationService, ILanguageProcessService languageProcessService, IAuthenticationProcessService authenticationProcessService, ISsoService ssoService, IAssetFileStreamService assetFileStreamService)
    {
        _configurationService = configurationService;
        _languageProcessService = languageProcessService;
        _authenticationProcessService = authenticationProcessService;
        _ssoService = ssoService;
        _assetFileStreamService = assetFileStreamService;
    }

    /// <summary>
    /// Read from configuration on each access, so a changed base URL applies to the next URL built.
    /// </summary>
    private string BaseUrl => _configurationService.WebBaseUrl;

    /**
     * Imprint
     */
    public async Task<string> GetUrlForImprint()
    {
        // Uses the suffix style. With German selected, the result is BaseUrl plus this path plus
        // "_d".
        return await GetUrlStringForPathWithoutLanguageSuffix("/links/_PT_IATL_180502_01_impressum").ConfigureAwait(false);
    }

    /**
     * Legal Information
     */
    public Task<string> GetUrlForLegalInformation()
    {
        // Returns a local asset path, not a web URL, wrapped in a completed task to fit the async
        // signature.
        return Task.FromResult(_assetFileStreamService.PathForAssetWithName("Html/licenses.html"));
    }

    /**
     * Privacy Information
     */
    public async Task<string> GetUrlForPrivacyInformation()
    {
        return await GetUrlStringForPathWithoutLanguageSuffix("/links/_PT_IATL_180502_01_datenschutz").ConfigureAwait(false);
    }

    /**
     * Digital Cook Book
     */
    public async Task<string> GetUrlForDigitalCookBook()
    {
        // The language suffix is added before the SSO step, so the suffixed path becomes the SSO
        // target.
        var targetPath = await AddLanguageSuffixToPath("/links/_PT_IATL_180502_01_matchbook").ConfigureAwait(false);
        return await GetSsoUrlStringForPage(targetPath).ConfigureAwait(false);
    }

    /**
     * Change User Profile
     */
    public async Task<string> GetUrlForChangingUserProfile()
    {
        var targetPath = await AddLanguageSuffixToPath("/links/_PT_IATL_180502_01_profil").ConfigureAwait(false);
        return await GetSsoUrlStringForPage(targetPath).ConfigureAwait(false);
    }

    /**
     * More Information on Subscription - User Logged Out
     */
    public async Task<string> GetUrlForMoreInformationOnSubscriptionWhenLoggedOut()
    {
        var selectedLanguage = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);
        // Any language other than German, not only French, gets the French shop page.
        if (selectedLanguage.Code == LanguageCode.De)
        {
            return BaseUrl + "/de/Shop/Category/100000577/Glutenfrei-leben";
        }
        return BaseUrl + "/fr/Shop/Category/100000577/Vivre-sans-gluten";
    }

    /**
     * More Information on Subscription - User Logged In
     */
    public async Task<string> GetUrlForMoreInformationOnSubscriptionWhenLoggedIn()
    {
        var selectedLanguage = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);
        // Returns the same two URLs as the logged-out variant above.
        if (selectedLanguage.Code == LanguageCode.De)
        {
            return BaseUrl + "/de/Shop/Category/100000577/Glutenfrei-leben";
        }
        return BaseUrl + "/fr/Shop/Category/100000577/Vivre-sans-gluten";
    }

    /**
     * Registration of New Account
     */
    public async Task<string> GetUrlForRegistrationOfNewAccount()
    {
        return await GetUrlStringForPathWithoutLanguageSuffix("/links/_PT_IATL_180502_01_landing_erkl_reg").ConfigureAwait(false);
    }

    /**
     * More Information for Thermo Mix Profile
     */
    public async Task<string> GetUrlForMoreInformationForThermoMixProfile()
    {
        return await GetUrlStringForPathWithoutLanguageSuffix("/links/_PT_IATL_180502_01_abo_thermo").ConfigureAwait(false);
    }

    /**
     * Login Help in Profile
     */
    public async Task<string> GetUrlForLoginHelpInProfile()
    {
        // The fragment goes after the language suffix, so German gives the path followed by
        // "_d/#meinanker".
        var languageSuffix = await AddLanguageSuffixToPath("/links/_PT_IATL_180502_01_apphilfe").ConfigureAwait(false) + "/#meinanker";
        return BaseUrl + languageSuffix;
    }

    /**
     * Login Help in Login Popup
     */
    public async Task<string> GetUrlForLoginHelpInLoginPopup()
    {
        // Builds the same URL as the locked-recipe help below.
        var languageSuffix = await AddLanguageSuffixToPath("/links/_PT_IATL_180502_02_apphilfe").ConfigureAwait(false) + "/#meinanker";
        return BaseUrl + languageSuffix;
    }

    /**
     * Login Help in Locked Recipe
     */
    public async Task<string> GetUrlForLoginHelpInLockedRecipe()
    {
        var languageSuffix = await AddLanguageSuffixToPath("/links/_PT_IATL_180502_02_apphilfe").ConfigureAwait(false) + "/#meinanker";
        return BaseUrl + languageSuffix;
    }

    /**
     * Help Information
     */
    public async Task<string> GetUrlForHelpInformation()
    {
        // Unlike the other help links, this one adds no fragment.
        var languageSuffix = await AddLanguageSuffixToPath("/links/_PT_IATL_180502_01_apphilfe").ConfigureAwait(false);
        return BaseUrl + languageSuffix;
    }

    /**
     * Product URL with optional SSO
     */
    public async Task<string> GetUrlForProductWithSso(string shopUrl)
    {
        // Logged-in users get an SSO link whose target is shopUrl without a language suffix.
        // Logged-out users get the base URL plus shopUrl.
        if (await _authenticationProcessService.IsUserLoggedIn().ConfigureAwait(false))
        {
            return await GetSsoUrlStringForPage(shopUrl);
        }
        // The two strings are joined with no separator, so shopUrl must supply its own leading
        // slash.
        return BaseUrl + shopUrl;
    }

    /**
     * Terms
     */
    public async Task<string> GetUrlForTerms()
    {
        // Uses the prefix style. German gives BaseUrl + "/de/Admin/Display/25".
        return await GetUrlStringForPathWithLanguageSuffix("/Admin/Display/25").ConfigureAwait(false);
    }

    /// <summary>
    /// Inserts "/de" or "/fr" between the base URL and the path, so the path must begin with a
    /// slash.
    /// </summary>
    private async Task<string> GetUrlStringForPathWithLanguageSuffix(string targetUrlPathWithoutLanguageSuffix)
    {
        var selectedLanguage = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);
        if (selectedLanguage.Code == LanguageCode.De)
        {
            return BaseUrl + "/de" + targetUrlPathWithoutLanguageSuffix;
        }
        return BaseUrl + "/fr" + targetUrlPathWithoutLanguageSuffix;
    }

    /// <summary>
    /// The language marker goes at the end of the path, not before it.
    /// </summary>
    private async Task<string> GetUrlStringForPathWithoutLanguageSuffix(string targetUrlPathWithoutLanguageSuffix)
    {
        var languageSuffixIncludingLeadingSlash = await AddLanguageSuffixToPath(targetUrlPathWithoutLanguageSuffix).ConfigureAwait(false);
        return BaseUrl + languageSuffixIncludingLeadingSlash;
    }

    /// <summary>
    /// Login state, username and password are read on every call. The timestamp is taken at call
    /// time, so two calls can produce different URLs for the same page.
    /// </summary>
    private async Task<string> GetSsoUrlStringForPage(string targetPath, bool omitAccessCode = false)
    {
        var isUserLoggedIn = await _authenticationProcessService.IsUserLoggedIn().ConfigureAwait(false);
        var username = await _authenticationProcessService.GetUsername().ConfigureAwait(false);
        var password = await _authenticationProcessService.GetPassword().ConfigureAwait(false);
        var currentTimeStamp = DateTime.UtcNow;
        string? ssoAccessCode = null;
        // The access code is added only when the user is logged in and the caller did not ask to
        // omit it. No caller in this class passes true for omitAccessCode.
        if (!omitAccessCode && isUserLoggedIn)
        {
            ssoAccessCode = _configurationService.SsoAccessCode;
        }
        // When the user is logged out, the credentials the authentication service returns are
        // still passed, together with a null access code.
        var ssoPathComponent = _ssoService.BuildSsoString(targetPath, username, password, currentTimeStamp, ssoAccessCode);
        return await GetSsoUrlStringForSsoPathComponent(ssoPathComponent);
    }

    private async Task<string> GetSsoUrlStringForSsoPathComponent(string ssoPathComponent)
    {
        var language = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);
        // The language segment here comes from SsoPathComponentValue, not from the German/other
        // switch used elsewhere.
        return BaseUrl + "/" + language.SsoPathComponentValue + "/sso/go/" + ssoPathComponent;
    }

    private async Task<string> AddLanguageSuffixToPath(string targetUrlPathWithoutLanguageSuffix)
    {
        var selectedLanguage = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);
        // German appends "_d" and every other language appends "_f", for example "/x" becomes
        // "/x_d".
        if (selectedLanguage.Code == LanguageCode.De)
        {
            return targetUrlPathWithoutLanguageSuffix + "_d";
        }
        return targetUrlPathWithoutLanguageSuffix + "_f";
    }
}
