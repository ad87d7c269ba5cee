/*
 * Forwards app events to an Adjust wrapper, each tied to an event token taken from the
 * configuration that the constructor reads once. Initialize passes the base configuration to the
 * wrapper, and each tracking method sends its token, two of them with a one-entry string
 * dictionary. Every call goes through the same wrapper field, which is set only when the
 * configuration enables Adjust.
 */
using System.Collections.Generic;
using QuasaDex.Adjust;
using Newtonsoft.Json;
using MvvmCross.Platform.Plugins;

namespace CydeRo.Core {
    /// <summary>
    /// Sends install and user events to Adjust only when the configuration enables it.
    /// </summary>
    public class AdjustTrackingService : IAdjustTrackingService, IInitializableService {

        private readonly INMAdjustService _adjustService;
        private readonly AdjustConfiguration _adjustConfiguration;

        public AdjustTrackingService(IConfigurationService configurationService, INMAdjustService adjustService) {
            _adjustConfiguration = configurationService.AdjustConfiguration;
            // When Adjust is disabled the service stays null, so every call below does nothing.
            if(_adjustConfiguration.ShouldAdjustBeEnabled) {
                _adjustService = adjustService;
            }
        }

        public void Initialize() {
            // Configuration must run before any event is tracked.
            _adjustService?.Configure(_adjustConfiguration.BaseAdjustConfig);
        }

        public void SetPushToken(string pushToken) {
            _adjustService?.SetPushToken(pushToken);
        }

        public void TrackRegister() {
            // Because of the ?. operator, the token property is not read at all when Adjust is
            // disabled.
            _adjustService?.TrackEvent(_adjustConfiguration.RegisterEventToken);
        }

        public void TrackLogin() {
            _adjustService?.TrackEvent(_adjustConfiguration.LoginEventToken);
        }

        public void TrackLoginSucceeded(SubscriptionType subscriptionType) {
            // The dictionary is built even when Adjust is disabled, and only the call is skipped.
            // The key is the literal "SubscriptionType" from nameof, and the value is the enum
            // member's name.
            var eventParameters = new Dictionary<string, string> {
                { nameof(SubscriptionType), subscriptionType.ToString() }
            };
            _adjustService?.TrackEvent(_adjustConfiguration.LoginSucceededEventToken, eventParameters);
        }

        public void TrackLogout() {
            _adjustService?.TrackEvent(_adjustConfiguration.LogoutEventToken);
        }

        public void TrackRecipeFavorited() {
            _adjustService?.TrackEvent(_adjustConfiguration.RecipeFavoritedEventToken);
        }

        public void TrackPurchasePremiumSubscription(string productIdentifier) {
            // The key is a fixed string, and a null product identifier is passed on as a null
            // value.
            var eventParameters = new Dictionary<string, string> {
                { "ProductIdentifier", productIdentifier }
            };
            _adjustService?.TrackEvent(_adjustConfiguration.PremiumSubscriptionPurchasedToken, eventParameters);
        }
    }
}
