/*
 * Exposes the app's build and backend settings, feature switches, service endpoints, and keys and
 * identifiers for external integrations, all as read-only values. Consumers therefore depend on
 * one configuration source instead of reading settings themselves.
 */
namespace CydeRo.Core {
    using System.Threading.Tasks;
    using QuasaDex.Adjust.Core;
    using QuasaDex.RevenueCat.Core;

    public interface IConfigurationService {
        AppBuildConfig BuildConfig { get; }
        BackendConfig BackendConfig { get; }

        /// <summary>
        /// An int, so a limit of zero or below is not ruled out by the type.
        /// </summary>
        int SearchBarCharacterLimit { get; }

        bool UseDebugMessagesInExceptionAlerts { get; }
        bool UseDatabaseLogging { get; }
        bool UseWebViewRemoteDebugging { get; }
        bool UseHitBySpoonFeature { get; }
        int LastUserSearchTermsAmount { get; }

        /// <summary>
        /// This is the only member that is a method rather than a getter, and the only asynchronous
        /// one. Callers learn that the update has finished only by awaiting the returned Task.
        /// </summary>
        Task UpdateSoaInfoAccordingToConfiguration();

        string SoaBaseUrl { get; }
        string SoaChannelCode { get; }
        string SoaSupportedVersion { get; }

        string WeNeedSupportWebBaseUrl { get; }
        string WeNeedCyvaVioWebBasedUrl { get; }

        string WebBaseUrl { get; }
        string Domain { get; }
        string SsoAccessCode { get; }
        string RecipeImageUrlFormatString { get; }

        string TealiumAccountName { get; }
        string TealiumProfileName { get; }
        string TealiumEnvironmentName { get; }
        string TealiumInstanceKey { get; }

        string ShortcutAccessKey { get; }
        string ShortcutSecretToken { get; }

        string AppCenterIosApiKey { get; }
        string AppCenterDroidApiKey { get; }

        string MarketingCloudApplicationId { get; }
        string MarketingCloudAccessToken { get; }

        string GcmSenderId { get; }
        string NotificationChannelName { get; }

        string AppStoreUrl { get; }
        string PlayStoreUrl { get; }

        AdjustConfiguration AdjustConfiguration { get; }
        NMRCConfig RevenueCatConfig { get; }
    }
}
