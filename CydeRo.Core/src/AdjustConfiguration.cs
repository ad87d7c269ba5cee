/*
 * Holds an NMAdjustConfig plus a set of event token strings. Whether the feature is on depends
 * only on whether a base config is present.
 */
using QuasaDex.Adjust;

namespace CydeRo.Core {
    public class AdjustConfiguration {
        /// <summary>
        /// Goes through the private constructor, so BaseAdjustConfig stays null and
        /// ShouldAdjustBeEnabled is false; passing null to the public constructor has the same
        /// effect.
        /// </summary>
        public static AdjustConfiguration CreateDisabledAdjustConfiguration() {
            return new AdjustConfiguration();
        }

        private AdjustConfiguration() {
        }

        public AdjustConfiguration(NMAdjustConfig baseAdjustConfig) {
            BaseAdjustConfig = baseAdjustConfig;
        }

        public bool ShouldAdjustBeEnabled => BaseAdjustConfig != null;

        public NMAdjustConfig BaseAdjustConfig { get; }

        public string RegisterEventToken { get; set; }

        public string LoginEventToken { get; set; }

        public string LoginSucceededEventToken { get; set; }

        public string LogoutEventToken { get; set; }

        public string RecipeFavoritedEventToken { get; set; }

        public string PremiumSubscriptionPurchasedToken { get; set; }
    }
}
