/*
 * Supplies the values that tracking calls need: the selected tab and platform information, a site
 * template and site sections for a screen name, and the user's login status, id, language and
 * subscription, some of them fetched asynchronously.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
	public interface ITealiumHelperService
	{
		string SelectedTabName { get; }
		string PlatformInformation { get; }
		int SelectedTabIndex { get; set; }

		/// <summary>
		/// The url defaults to null, so callers can pass only a screen name.
		/// </summary>
		Task<string> GetSiteTemplateForScreenName(string screenName, string url = null);
		string GetSiteSection3ForScreenName (string screenName);
		string GetSiteSection4ForScreenName(string screenName);
		string GetEventCategoryForScreenName(string screenName);

		Task<string> GetUserLoginStatus();
		Task<string> GetUserId();
		Task<string> GetLanguage();
		Task<string> GetLanguageCode();
		Task<SubscriptionType> GetSubscriptionType();
	}
}
