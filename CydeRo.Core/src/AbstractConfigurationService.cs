/*
 * Supplies app-wide settings that depend on two values a subclass must provide: the build
 * configuration and the backend configuration. Dependent properties compare those two values on
 * every read instead of caching a result, so they follow whatever the subclass returns at that
 * moment. The service base address and channel code work differently: they are plain settable
 * properties filled in by UpdateSoaInfoAccordingToConfiguration. For the Staging backend that
 * method may take them, along with a web address, from an external storage file, and it falls back
 * to fixed staging values when the file is not permitted, missing or fails to load. WebBaseUrl
 * then prefers that file-supplied web address over its built-in one.
 */
using System;
using System.Threading.Tasks;

using MvvmCross.Platform;

using QuasaDex.Adjust;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.RevenueCat.Core;
using QuasaDex.Security.Core;

namespace CydeRo.Core
{
    /// <summary>
    /// Base configuration: addresses, keys and tracking settings chosen by build config and backend
    /// config, with build and backend supplied by subclasses.
    /// </summary>
    public abstract class AbstractConfigurationService : IConfigurationService
    {
        #region Service URLs / Codes

        /// <summary>
        /// Each backend has a pair of constants, a base address and a channel code, which
        /// UpdateSoaInfoAccordingToConfiguration always assigns together.
        /// </summary>
        private const string DevelopSoaBaseUrl = "https://dev.app.recipes.example:8008";
        private const string DevelopSoaChannelCode = "YOUR_DEVELOP_SOA_CHANNEL_CODE";

        /// <summary>
        /// Used for Staging whenever reading external storage is not permitted, the file yields
        /// null, or loading it throws.
        /// </summary>
        private const string StagingFallbackSoaBaseUrl = "https://int.app.recipes.example:8008";
        private const string StagingFallbackSoaChannelCode = "YOUR_STAGING_SOA_CHANNEL_CODE";

        /// <summary>
        /// Chosen for any backend value other than Development and Staging.
        /// </summary>
        private const string ProductionSoaBaseUrl = "https://app.recipes.example";
        private const string ProductionSoaChannelCode = "YOUR_PRODUCTION_SOA_CHANNEL_CODE";

        #endregion

        #region IConfigurationService Members

        /// <summary>
        /// Subclasses decide these two values; every build- or backend-dependent property below
        /// reads them again on each access.
        /// </summary>
        public abstract AppBuildConfig BuildConfig { get; }
        public abstract BackendConfig BackendConfig { get; }

        public int SearchBarCharacterLimit => 50;

        /// <summary>
        /// Both flags are fixed to false for every build and backend.
        /// </summary>
        public bool UseDebugMessagesInExceptionAlerts => false;
        public bool UseDatabaseLogging => false;

        /// <summary>
        /// Every build except Distribution allows web view remote debugging.
        /// </summary>
        public bool UseWebViewRemoteDebugging
        {
            get
            {
                // Never use debugging in distribution builds:
                if (this.BuildConfig == AppBuildConfig.Distribution)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Resolves the device info service from the container on each read, so that service must
        /// already be registered when this is read; true only on Android.
        /// </summary>
        public bool UseHitBySpoonFeature => Mvx.Resolve<INMDeviceInfoService>().Platform == NMPlatform.Android;
        public int LastUserSearchTermsAmount => 5;

        /// <summary>
        /// The public setters let other code overwrite what UpdateSoaInfoAccordingToConfiguration
        /// chose.
        /// </summary>
        public string SoaBaseUrl { get; set; }
        public string SoaChannelCode { get; set; }
        /// <summary>
        /// Assigned only after a Staging read of the external storage file succeeds; until then it
        /// stays null, which makes WebBaseUrl use its built-in staging address.
        /// </summary>
        private string _stagingWebBaseUrl;
        /// <summary>
        /// Must run before SoaBaseUrl and SoaChannelCode are read; until then both are null.
        /// </summary>
        public async Task UpdateSoaInfoAccordingToConfiguration()
        {
            // Three branches: Development, Staging, and everything else, which gets the production
            // pair.
            if (this.BackendConfig == BackendConfig.Development)
            {
                this.SoaBaseUrl = DevelopSoaBaseUrl;
                this.SoaChannelCode = DevelopSoaChannelCode;
            }
            // Use external storage SOA info and fallbacks for Staging
            else if (this.BackendConfig == BackendConfig.Staging)
            {
                var externalStorageDataService = Mvx.Resolve<IExternalStorageDataService>();
                // Permission is checked before the file is touched; without it the fixed staging
                // pair is used and the file is never read.
                var isReadingExternalStoragePermitted = await externalStorageDataService.GetIsReadingExternalStoragePermitted();

                if (isReadingExternalStoragePermitted)
                {
                    try
                    {
                        // Any exception from loading the file is caught below and leads to the
                        // same fixed pair as a missing file.
                        var externalStorage = await externalStorageDataService.GetExternalStorageFromFile();
                        // A null result takes the fixed pair and returns early, so the web address
                        // field is left as it was.
                        if (externalStorage == null)
                        {
                            this.SoaBaseUrl = StagingFallbackSoaBaseUrl;
                            this.SoaChannelCode = StagingFallbackSoaChannelCode;
                            return;
                        }

                        // Values from the file are used as they are, with no check for empty
                        // entries.
                        this.SoaBaseUrl = externalStorage.SoaUrl;
                        this.SoaChannelCode = externalStorage.ChannelCode;
                        // Only this path stores a web address; WebBaseUrl then returns it for both
                        // the Development and Staging backends.
                        this._stagingWebBaseUrl = externalStorage.WebUrl;
                    }
                    catch
                    {
                        // The failure is absorbed here and replaced by the fixed staging pair, so
                        // the method still completes normally for its caller.
                        this.SoaBaseUrl = StagingFallbackSoaBaseUrl;
                        this.SoaChannelCode = StagingFallbackSoaChannelCode;
                    }
                }
                else
                {
                    this.SoaBaseUrl = StagingFallbackSoaBaseUrl;
                    this.SoaChannelCode = StagingFallbackSoaChannelCode;
                }
            }
            else
            {
                // Reached by any value other than Development or Staging, not only by Production.
                this.SoaBaseUrl = ProductionSoaBaseUrl;
                this.SoaChannelCode = ProductionSoaChannelCode;
            }
        }

        public string SoaSupportedVersion => "1.3";
        public string WeNeedSupportWebBaseUrl
        {
            get
            {
                // Only Development gets the separate address; Staging and Production share the
                // other one.
                if (this.BackendConfig == BackendConfig.Development)
                {
                    return "https://shoppinglist-dev.example";
                }

                return "https://app.shoppinglist.example";
            }
        }

        public string WeNeedCyvaVioWebBasedUrl => "https://www.recipes.example";

        public string WebBaseUrl
        {
            get
            {
                // Development and Staging share one web address.
                if ((this.BackendConfig == BackendConfig.Staging) || (this.BackendConfig == BackendConfig.Development))
                {
                    // Example: under Staging with a file that supplied a web address, that address
                    // is returned; with no file, or before UpdateSoaInfoAccordingToConfiguration
                    // has run, the fixed staging address is returned instead.
                    return this._stagingWebBaseUrl ?? "https://staging.recipes.example";
                }
                return "https://www.recipes.example";
            }
        }

        public string Domain => "www.recipes.example";
        public string SsoAccessCode => "YOUR_SSO_ACCESS_CODE";

        /// <summary>
        /// Composite format string whose {0} is substituted right after the fixed prefix, so any
        /// separator has to come from the inserted value.
        /// </summary>
        public string RecipeImageUrlFormatString => "https://www.recipes.example/rdbimg{0}";

        public string TealiumAccountName => "YOUR_TEALIUM_ACCOUNT_NAME";
        public string TealiumProfileName => "YOUR_TEALIUM_PROFILE_NAME";
        /// <summary>
        /// Development maps to "dev", Staging to "qa" and everything else to "prod".
        /// </summary>
        public string TealiumEnvironmentName {
            get
            {
                if (this.BackendConfig == BackendConfig.Development)
                {
                    return "dev";
                }
                else if (this.BackendConfig == BackendConfig.Staging)
                {
                    return "qa";
                }
                else
                {
                    return "prod";
                }
            }
        }
        public string TealiumInstanceKey => "TealiumInstance";

        public string ShortcutAccessKey => "YOUR_SHORTCUT_ACCESS_KEY";
        public string ShortcutSecretToken => "YOUR_SHORTCUT_SECRET_TOKEN";

        /// <summary>
        /// Distribution builds get their own key and every other build config shares the second
        /// one; the properties below split the same way.
        /// </summary>
        public string AppCenterIosApiKey {
            get
            {
                if (this.BuildConfig == AppBuildConfig.Distribution)
                {
                    return "YOUR_APPCENTER_IOS_DISTRIBUTION_API_KEY";
                }
                return "YOUR_APPCENTER_IOS_API_KEY";
            }
        }

        public string AppCenterDroidApiKey {
            get
            {
                if (this.BuildConfig == AppBuildConfig.Distribution)
                {
                    return "YOUR_APPCENTER_ANDROID_DISTRIBUTION_API_KEY";
                }
                return "YOUR_APPCENTER_ANDROID_API_KEY";
            }
        }

        public string MarketingCloudApplicationId
        {
            get
            {
                if (this.BuildConfig == AppBuildConfig.Distribution)
                {
                    return "YOUR_MARKETING_CLOUD_DISTRIBUTION_APPLICATION_ID";
                }

                return "YOUR_MARKETING_CLOUD_APPLICATION_ID";
            }
        }

        public string MarketingCloudAccessToken
        {
            get
            {
                if (this.BuildConfig == AppBuildConfig.Distribution)
                {
                    return "YOUR_MARKETING_CLOUD_DISTRIBUTION_ACCESS_TOKEN";
                }

                return "YOUR_MARKETING_CLOUD_ACCESS_TOKEN";
            }
        }

        public string GcmSenderId
        {
            get
            {
                if (this.BuildConfig == AppBuildConfig.Distribution)
                {
                    return "YOUR_GCM_DISTRIBUTION_SENDER_ID";
                }

                return "YOUR_GCM_SENDER_ID";
            }
        }

        public string NotificationChannelName { get => "My Notifications"; }
        public string AppStoreUrl { get => "itms-apps://itunes.apple.com/us/app/recipe-app/id0000000000?mt=8"; }
        public string PlayStoreUrl { get => "https://play.google.com/store/apps/details?id=com.example.recipes"; }

        /// <summary>
        /// Production backend with a non-Distribution build tracks in the Sandbox environment
        /// with Warn logging; Distribution builds against production use the Production environment. Any
        /// backend besides Production and Staging gets a disabled configuration.
        /// </summary>
        public AdjustConfiguration AdjustConfiguration
        {
            get
            {
                // The backend chooses the token set; the build config then matters only inside the
                // Production branch.
                if (this.BackendConfig == BackendConfig.Production)
                {
                    // Starts from production environment and Assert logging; the check below may
                    // downgrade both.
                    var adjustConfig = new NMAdjustConfig()
                    {
                        AppTokenDroid = "YOUR_ADJUST_PRODUCTION_APP_TOKEN",
                        AppTokenIOS = "YOUR_ADJUST_PRODUCTION_APP_TOKEN",
                        Environment = NMAdjustEnvironment.Production,
                        LogLevel = NMAdjustLogLevel.Assert
                    };

                    // Event tokens sit on the outer configuration, while environment and log level
                    // sit on the wrapped base config reached through BaseAdjustConfig.
                    var prodConfig = new AdjustConfiguration(adjustConfig)
                    {
                        RegisterEventToken = "YOUR_PROD_REGISTER_EVENT_TOKEN",
                        LoginEventToken = "YOUR_PROD_LOGIN_EVENT_TOKEN",
                        LoginSucceededEventToken = "YOUR_PROD_LOGIN_SUCCEEDED_EVENT_TOKEN",
                        LogoutEventToken = "YOUR_PROD_LOGOUT_EVENT_TOKEN",
                        RecipeFavoritedEventToken = "YOUR_PROD_RECIPE_FAVORITED_EVENT_TOKEN",
                        PremiumSubscriptionPurchasedToken = "YOUR_PROD_PREMIUM_PURCHASED_EVENT_TOKEN"
                    };

                    // Changes the object built just above, so the Production values are
                    // overwritten only for non-Distribution builds.
                    if (this.BuildConfig != AppBuildConfig.Distribution)
                    {
                        // Example: Production backend with a Develop build returns Sandbox with
                        // Warn logging; with a Distribution build it keeps Production with Assert.
                        prodConfig.BaseAdjustConfig.Environment = NMAdjustEnvironment.Sandbox;
                        prodConfig.BaseAdjustConfig.LogLevel = NMAdjustLogLevel.Warn;
                    }

                    return prodConfig;
                }
                else if (this.BackendConfig == BackendConfig.Staging)
                {
                    // Staging always uses Sandbox with Assert logging, whatever the build config.
                    var adjustConfig = new NMAdjustConfig()
                    {
                        AppTokenDroid = "YOUR_ADJUST_STAGING_APP_TOKEN",
                        AppTokenIOS = "YOUR_ADJUST_STAGING_APP_TOKEN",
                        Environment = NMAdjustEnvironment.Sandbox,
                        LogLevel = NMAdjustLogLevel.Assert,
                    };

                    var stagingConfig = new AdjustConfiguration(adjustConfig)
                    {
                        RegisterEventToken = "YOUR_STAGING_REGISTER_EVENT_TOKEN",
                        LoginEventToken = "YOUR_STAGING_LOGIN_EVENT_TOKEN",
                        LoginSucceededEventToken = "YOUR_STAGING_LOGIN_SUCCEEDED_EVENT_TOKEN",
                        LogoutEventToken = "YOUR_STAGING_LOGOUT_EVENT_TOKEN",
                        RecipeFavoritedEventToken = "YOUR_STAGING_RECIPE_FAVORITED_EVENT_TOKEN",
                        PremiumSubscriptionPurchasedToken = "YOUR_STAGING_PREMIUM_PURCHASED_EVENT_TOKEN"
                    };

                    return stagingConfig;
                }
                else
                {
                    return AdjustConfiguration.CreateDisabledAdjustConfiguration();
                }
            }
        }

        /// <summary>
        /// Returns a new object on each read, so changes made to one result do not carry over to
        /// the next read.
        /// </summary>
        public NMRCConfig RevenueCatConfig
        {
            get
            {
                // Production gets its own key with false as the second argument; every other
                // backend gets the shared key with true. The third argument is null in both.
                if (this.BackendConfig == BackendConfig.Production)
                {
                    return new NMRCConfig("YOUR_REVENUECAT_PRODUCTION_API_KEY", false, null);
                }

                return new NMRCConfig("YOUR_REVENUECAT_API_KEY", true, null);
            }
        }

        #endregion
    }
}
