/*
 * Builds the dictionary of analytics data-layer variables for a screen view or an event, pulling
 * each value from the helper service in a fixed sequence. GetDataLayerVariablesForScreen fills the
 * common keys, and GetDataLayerVariablesForEvent reuses it and then adds three event keys. Most
 * optional values are added only when non-empty, while the platform, login-status and both
 * subscription entries are always present. Every entry goes in with Dictionary.Add, so a repeated
 * key would throw ArgumentException.
 */
namespace CydeRo.Core
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using QuasaDex.Resources.Core;

    public class TealiumDataLayerService : ITealiumDataLayerService
    {
        private readonly ITealiumHelperService _tealiumHelperService;

        public TealiumDataLayerService(ITealiumHelperService tealiumHelperService)
        {
            this._tealiumHelperService = tealiumHelperService;
        }

        /// <summary>
        /// Key names used in the returned dictionary; PlatformDefaultValue is the fixed value
        /// stored under platform.
        /// </summary>
        private const string PlatformDefaultValue = "samplekitchen-app";
        private const string ScreenTitleKey = "screen_title";
        private const string PlatformDefaultKey = "platform";
        private const string SiteTemplateKey = "site_template";
        private const string SiteSection3Key = "site_section3";
        private const string SiteSection4Key = "site_section4";
        private const string CustomerIdKey = "customer_id";
        private const string LanguageCodeKey = "site_language";
        private const string CustomerInfoKey = "customer_loginstatus";
        private const string LanguageKey = "site_section1";
        private const string PlatformInformationKey = "site_section2";
        private const string EventCategoryKey = "event_category";
        private const string EventActionKey = "event_action";
        private const string EventLabelKey = "event_label";

        public async Task<IDictionary<string, object>> GetDataLayerVariablesForScreen(string screenName, string title = null, string url = null)
        {
            Dictionary<string, object> dataLayerVariables = new Dictionary<string, object>();

            // A null or empty title leaves screen_title out entirely rather than storing an empty
            // value.
            if (!string.IsNullOrEmpty(title))
                dataLayerVariables.Add(ScreenTitleKey, title);

            this.AddPlatformDefaultValue(dataLayerVariables);

            // Helper calls are awaited one after another, so the total time is the sum of each
            // lookup.
            await this.AddSiteTemplateTo(dataLayerVariables, screenName, url);

            this.AddExtendedSiteSectionsTo(dataLayerVariables, screenName);
            await this.AddLanguageInfoTo(dataLayerVariables);
            this.AddPlatformInfoTo(dataLayerVariables);
            await this.AddCustomerInfoTo(dataLayerVariables);
            await this.AddUserIdInfoTo(dataLayerVariables);
            await this.AddSubscriptionInfo(dataLayerVariables);

            return dataLayerVariables;
        }

        public async Task<IDictionary<string, object>> GetDataLayerVariablesForEvent(string screenName, string eventAction, string eventLabel)
        {
            // No title or URL is passed, so event dictionaries never contain screen_title.
            IDictionary<string, object> dataLayerVariables = await this.GetDataLayerVariablesForScreen(screenName);
            string eventCategory = this._tealiumHelperService.GetEventCategoryForScreenName(screenName);

            // Event keys are added only as a set: if the category, action or label is empty, none
            // of the three is added and the screen variables are returned alone.
            if (!string.IsNullOrEmpty(eventCategory) && !string.IsNullOrEmpty(eventAction) && !string.IsNullOrEmpty(eventLabel))
            {
                dataLayerVariables.Add(EventCategoryKey, eventCategory);
                dataLayerVariables.Add(EventActionKey, eventAction);
                dataLayerVariables.Add(EventLabelKey, eventLabel);
            }

            return dataLayerVariables;
        }

        private void AddPlatformDefaultValue(IDictionary<string, object> dataLayerVariables)
        {
            dataLayerVariables.Add(PlatformDefaultKey, PlatformDefaultValue);
        }

        private async Task AddSiteTemplateTo(IDictionary<string, object> dataLayerVariables, string screenName, string url)
        {
            // The URL is forwarded to the helper only to choose the site template; it is not
            // stored itself.
            string siteTemplate = await this._tealiumHelperService.GetSiteTemplateForScreenName(screenName, url);

            if (!string.IsNullOrEmpty(siteTemplate))
                dataLayerVariables.Add(SiteTemplateKey, siteTemplate);
        }

        private void AddExtendedSiteSectionsTo(IDictionary<string, object> dataLayerVariables, string screenName)
        {
            // site_section3 and site_section4 are looked up independently, so either may be
            // present without the other.
            string siteSection3 = this._tealiumHelperService.GetSiteSection3ForScreenName(screenName);
            if (!string.IsNullOrEmpty(siteSection3))
                dataLayerVariables.Add(SiteSection3Key, siteSection3);

            string siteSection4 = this._tealiumHelperService.GetSiteSection4ForScreenName(screenName);
            if (!string.IsNullOrEmpty(siteSection4))
                dataLayerVariables.Add(SiteSection4Key, siteSection4);
        }

        private async Task AddLanguageInfoTo(IDictionary<string, object> dataLayerVariables)
        {
            // Both values are fetched before either is added; the language goes under
            // site_section1 and its code under site_language.
            string language = await this._tealiumHelperService.GetLanguage();
            string languageCode = await this._tealiumHelperService.GetLanguageCode();

            if (!string.IsNullOrEmpty(language))
                dataLayerVariables.Add(LanguageKey, language);

            if (!string.IsNullOrEmpty(languageCode))
                dataLayerVariables.Add(LanguageCodeKey, languageCode);
        }

        private void AddPlatformInfoTo(IDictionary<string, object> dataLayerVariables)
        {
            string platformInformation = this._tealiumHelperService.PlatformInformation;
            if (!string.IsNullOrEmpty(platformInformation))
                dataLayerVariables.Add(PlatformInformationKey, platformInformation);
        }

        private async Task AddCustomerInfoTo(IDictionary<string, object> dataLayerVariables)
        {
            // Unlike the other lookups, this one is added without an emptiness check, so a null or
            // empty status is still stored.
            string userLoginStatus = await this._tealiumHelperService.GetUserLoginStatus();
            dataLayerVariables.Add(CustomerInfoKey, userLoginStatus);
        }

        private async Task AddUserIdInfoTo(IDictionary<string, object> dataLayerVariables)
        {
            // customer_id is omitted when the helper returns null or empty.
            string userId = await this._tealiumHelperService.GetUserId();
            if (!string.IsNullOrEmpty(userId))
                dataLayerVariables.Add(CustomerIdKey, userId);
        }

        private async Task AddSubscriptionInfo(IDictionary<string, object> dataLayerVariables)
        {
            SubscriptionType subscriptionType = await this._tealiumHelperService.GetSubscriptionType();

            // The has-subscription key and values, like the subscription-type ones, come from
            // string resources rather than constants; only SubscriptionType.None yields the No
            // value.
            dataLayerVariables.Add(NMResources.GetString("TrackingEventHasSubscriptionKey"),
                subscriptionType == SubscriptionType.None
                    ? NMResources.GetString("TrackingEventHasSubscriptionValueNo")
                    : NMResources.GetString("TrackingEventHasSubscriptionValueYes"));

            // For None the type string is empty, so the subscription-type key is still added with
            // an empty value.
            var subscriptionTypeString = this.GetSubscriptionTypeString(subscriptionType);

            dataLayerVariables.Add(NMResources.GetString("TrackingEventSubscriptionTypeKey"), subscriptionTypeString);
        }

        private string GetSubscriptionTypeString(SubscriptionType subscriptionType)
        {
            switch (subscriptionType)
            {
                case SubscriptionType.Glutenfree:
                    return NMResources.GetString("TrackingEventSubscriptionTypeValueGlutenFree");

                // Premium maps to the Regular resource value.
                case SubscriptionType.Premium:
                    return NMResources.GetString("TrackingEventSubscriptionTypeValueRegular");

                case SubscriptionType.Thermomix:
                    return NMResources.GetString("TrackingEventSubscriptionTypeValueThermomix");
            }

            // Any other SubscriptionType, including None, falls through to an empty string.
            return "";
        }
    }
}
