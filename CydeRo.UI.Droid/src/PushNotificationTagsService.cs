/*
 * Copies the user's app state into the marketing cloud SDK registration. Enabled notification
 * settings become tags, the selected language becomes one attribute, and login and subscription
 * status become three flag attributes. Each update does nothing while the SDK or its registration
 * manager is null. Tags are also refreshed whenever a NotificationSettingsChangedMessage is
 * published, through a messenger subscription made in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CydeRo.Core;
using MvvmCross.Plugins.Messenger;

namespace CydeRo.UI.Droid
{
    public class PushNotificationTagsService : IPushNotificationTagsService
    {
        private readonly IMarketingCloudSdkInstanceService _marketingCloudSdkInstanceService;
        private readonly INotificationProcessService _notificationProcessService;
        private readonly ILanguageProcessService _languageProcessService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly ISubscriptionProcessService _subscriptionProcessService;

        public PushNotificationTagsService(IMarketingCloudSdkInstanceService marketingCloudSdkInstanceService, INotificationProcessService notificationProcessService,
            ILanguageProcessService languageProcessService, IAuthenticationProcessService authenticationProcessService, ISubscriptionProcessService subscriptionProcessService, IMvxMessenger messageService)
        {
            _marketingCloudSdkInstanceService = marketingCloudSdkInstanceService;
            _notificationProcessService = notificationProcessService;
            _languageProcessService = languageProcessService;
            _authenticationProcessService = authenticationProcessService;
            _subscriptionProcessService = subscriptionProcessService;

            // A strong reference keeps this handler subscribed even if nothing else holds the
            // service.
            messageService.Subscribe<NotificationSettingsChangedMessage>(HandleNotificationSettingsChangedMessage, MvxReference.Strong);
        }

        public async Task UpdateTags()
        {
            // Settings are fetched before the SDK check, so the lookup runs even when no tags can
            // be written.
            var notificationSettings = await _notificationProcessService.GetNotificationSettings();

            var sdk = _marketingCloudSdkInstanceService.Sdk;
            if (sdk?.RegistrationManager is { } registrationManager)
            {
                //clear all tags
                var previousTags = registrationManager.Tags;
                if (previousTags != null)
                {
                    // Existing tags are removed and committed in a separate edit first, so
                    // disabled settings don't remain. The new set is committed in a second edit
                    // below.
                    registrationManager.Edit()
                        .RemoveTags(previousTags.ToArray())
                        .Commit();
                }

                //save new tags according to notification settings
                var tags = new List<string>();
                // Each enabled setting's Id becomes one tag as a string. For example, enabled ids
                // 3 and 7 give tags "3" and "7".
                foreach (var setting in notificationSettings.Where(ns => ns.IsEnabled).ToList())
                {
                    tags.Add(setting.Id.ToString());
                }

                // With no enabled settings, the registration is left with no tags.
                if (tags.Count > 0)
                {
                    registrationManager.Edit()
                       .AddTags(tags.ToArray())
                       .Commit();
                }
            }
        }
        
        public async Task UpdateLanguage()
        {
            var sdk = _marketingCloudSdkInstanceService.Sdk;
            if (sdk?.RegistrationManager is { } registrationManager)
            {
                var language = await _languageProcessService.GetSelectedLanguage();

                // The language code is stored in string form under one attribute, replacing the
                // previous value.
                registrationManager.Edit()
                    .SetAttribute("BBZAppLanguage", language.Code.ToString())
                    .Commit();
            }
        }

        public async Task UpdateSubscriptionInfo()
        {
            var sdk = _marketingCloudSdkInstanceService.Sdk;
            if (sdk?.RegistrationManager is { } registrationManager)
            {
                // One editor collects every change below and is committed once at the end. The
                // cleared flags and the new values are therefore applied together.
                var editor = registrationManager.Edit();
                // Clearing all three flags first means a logged-out or non-premium user ends with
                // no flag attributes rather than stale "true" values.
                editor.ClearAttributes(new [] { "BBZAppIsLoggedIn", "BBZAppIsGlutenFree", "BBZAppIsPremium" });

                var isLoggedIn = await _authenticationProcessService.IsUserLoggedIn();
                if (isLoggedIn)
                {
                    editor.SetAttribute("BBZAppIsLoggedIn", "true");
                    
                     var subscriptionType = await _subscriptionProcessService.GetSubscriptionType();
                    // Premium and PremiumWithGlutenFreeOption both set the premium flag. Other
                    // subscription types leave only the login flag set.
                    if (subscriptionType == SubscriptionType.Premium || subscriptionType == SubscriptionType.PremiumWithGlutenFreeOption)
                    {
                        editor.SetAttribute("BBZAppIsPremium", "true");
                        if (subscriptionType == SubscriptionType.PremiumWithGlutenFreeOption)
                        {
                            var shouldShowAllRecipes = await _subscriptionProcessService.ShouldShowAllRecipesWithGlutenFreeSubscription();
                            // The gluten-free flag is the negation of showing all recipes, written
                            // with bool.ToString. It is therefore "True" or "False", unlike the
                            // lowercase "true" used for the other flags.
                            editor.SetAttribute("BBZAppIsGlutenFree", (!shouldShowAllRecipes).ToString());
                        }
                    }
                }

                editor.Commit();
            }
        }

        private void HandleNotificationSettingsChangedMessage(MvxMessage message)
        {
            // The returned task is not awaited. The handler returns at once and the tag update
            // continues on its own.
            UpdateTags();
        }
    }
}
