/*
 * Resolves, each asynchronously, the urls that web views open: the imprint, privacy, legal, terms
 * and help pages, the digital cookbook, profile changes, subscription information split by login
 * state, account registration, login help for three places, and a shop product url with SSO.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
	public interface IWebViewUrlProcessService
	{
		Task<string> GetUrlForImprint ();
		Task<string> GetUrlForPrivacyInformation ();
		Task<string> GetUrlForLegalInformation ();
		Task<string> GetUrlForDigitalCookBook ();
		Task<string> GetUrlForChangingUserProfile ();
		Task<string> GetUrlForMoreInformationOnSubscriptionWhenLoggedOut ();
		Task<string> GetUrlForMoreInformationOnSubscriptionWhenLoggedIn ();
		Task<string> GetUrlForRegistrationOfNewAccount ();
		Task<string> GetUrlForMoreInformationForThermoMixProfile ();
		Task<string> GetUrlForLoginHelpInProfile ();
		Task<string> GetUrlForLoginHelpInLoginPopup ();
		Task<string> GetUrlForLoginHelpInLockedRecipe ();
		Task<string> GetUrlForHelpInformation ();
		Task<string> GetUrlForProductWithSso(string shopUrl);
		Task<string> GetUrlForTerms();
	}
}
