/*
 * Checks a cold start of the application on a new installation. The test points external storage
 * and the data folder into a fresh temporary directory, writes a staging config.json there, clears
 * the MvvmCross singletons and starts the application. It then resolves each service in
 * RegisteredServices, checks the views of the root and its first tab, reads the backend settings
 * from the config file, and checks the push permission status.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using CydeRo.Core;
using CydeRo.UI.Droid;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using QuasaDex.Core.Core;
using QuasaDex.Core.Droid;
using QuasaDex.LazyLoading.Core;
using QuasaDex.Resources.Droid;
using Xunit;

namespace CydeRo.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Every service Setup.InitializePlatformServices, Setup.InitializeLastChance,
        /// Setup.CreateViewPresenter and App.RegisterServices register.
        /// </summary>
        private static readonly Type[] RegisteredServices =
        {
            // Setup
            typeof(INMAesEncryptionService), typeof(INMAndroidApplicationService), typeof(INMAccelerometerService),
            typeof(IShareService), typeof(INMAttributedStringConfigurationService), typeof(IViewItemHeightCalculatorService),
            typeof(IStringWidthCalculatorService), typeof(IAssetFileStreamService), typeof(IMailService), typeof(IRateAppService),
            typeof(IConfigurationService), typeof(INMJwtTokenService), typeof(ITealiumTrackingService), typeof(ITextToSpeechService),
            typeof(IDeviceAutoLockService), typeof(IMarketingCloudSdkInstanceService), typeof(IPushNotificationService),
            typeof(IPushNotificationTagsService), typeof(IAppStoreService), typeof(INativeDeepLinkService), typeof(IUrlHelperService),
            typeof(IExternalStorageFilePathProvider), typeof(IAndroidLanguageService), typeof(ICredentialsService),
            typeof(INMImageDownloadingService), typeof(INMSupportFragmentHostsSupportingPresenter),
            // App
            typeof(IExceptionReportingService), typeof(IPunctuationPointService), typeof(IRecipeImageProcessService),
            typeof(IRecipeSearchService), typeof(IHitBySpoonService), typeof(ISsoService), typeof(IUsageProcessService),
            typeof(INavigationControllerService), typeof(IRecipeScanProcessService), typeof(IRegistrationProcessService),
            typeof(INMShowViewModelCompletionTrackingService), typeof(INMMessenger), typeof(IDeepLinkProcessService),
            typeof(INMDeepLinkToPendingActionsTranslatorService), typeof(INMOperationQueueService), typeof(IRecipeProcessService),
            typeof(IRecipeDetailsProcessService), typeof(IRecipeCookingStepsProcessService), typeof(INumberFormattingService),
            typeof(INotificationProcessService), typeof(IImageResourcesService), typeof(ILanguageProcessService),
            typeof(IWebViewUrlProcessService), typeof(IBackendUrlProcessService), typeof(IBBTokenService),
            typeof(ITealiumDataLayerService), typeof(ITealiumHelperService), typeof(IAdjustTrackingService),
            typeof(IAuthenticationBackendService), typeof(ISecureDataStorageService), typeof(IAuthenticationProcessService),
            typeof(IRecipeBackendService), typeof(IRecipeDetailsDataService), typeof(IUserPreferencesDataService),
            typeof(IRecipeListDataService), typeof(IFavoriteRecipesDataService), typeof(IAutomatedTasksProcessService),
            typeof(IRecipeCookingModeAnalyticsProcessService), typeof(INotificationPermissionMotivationService),
            typeof(IDatabaseService), typeof(IFavoriteRecipesBackendService), typeof(IFavoriteRecipeChangeDataService),
            typeof(IFavoriteRecipesSynchronizationService), typeof(IWeNeedSupportProcessService), typeof(IRatingProcessService),
            typeof(IScreensProcessService), typeof(IScreenBackendService), typeof(IScreenDataService), typeof(IVersionBackendService),
            typeof(IAppVersionProcessService), typeof(IBackendCompatibilityProcessService), typeof(IRecipeFilterDataService),
            typeof(IRecipeFilterProcessService), typeof(ISubscriptionProcessService), typeof(ICommonViewItemsGeneratorService),
            typeof(IRecipeCategoryProcessService), typeof(IUlKeyEncodingService), typeof(IUlKeyProcessService), typeof(IWhatsNewService),
            typeof(IRecipesDetailsNotesSynchronizationService), typeof(IRecipeDetailsNotesChangeDataService),
            typeof(IRecipeDetailsNotesBackendService), typeof(IExternalStorageDataService)
        };

        [Fact]
        public async Task ApplicationStartRegistersEveryServiceAndReadsTheStagingConfig()
        {
            // A new installation: folders of its own, and the staging config.json in external storage.
            var root = Directory.CreateTempSubdirectory("cydero-start-").FullName;
            var externalStorage = Directory.CreateDirectory(Path.Combine(root, "external")).FullName;
            // Both variables are set before the application starts, so the start sees these
            // folders.
            Environment.SetEnvironmentVariable("ANDROID_EXTERNAL_STORAGE", externalStorage);
            Environment.SetEnvironmentVariable("ANDROID_DATA_DIR", Path.Combine(root, "data"));
            // The JSON holds the backend URL and channel code the assertions below expect.
            File.WriteAllText(Path.Combine(externalStorage, "config.json"),
                "{\"soaUrl\": \"http://backend.test:8080\", \"channelCode\": \"samplekitchen-app\"}");

            // Clearing the singletons discards any earlier test's container, so each service
            // checked below comes from this start.
            MvxSingleton.ClearAllSingletons();
            ActivityHost.StartApplication(typeof(CydeRoApplication));

            foreach (var service in RegisteredServices)
            {
                // Every type must resolve to a non-null instance; a service added to the app is
                // checked here only once its type is added to the array.
                Assert.NotNull(Mvx.Resolve(service));
            }

            // The push SDK, ready during the start, is kept on the singleton the tag service reads.
            Assert.NotNull(Mvx.Resolve<IMarketingCloudSdkInstanceService>().Sdk);

            // The app start (BBRootViewModel) and its first tab have views.
            var viewsContainer = Mvx.Resolve<IMvxViewsContainer>();
            // The views container maps each view model type to the view type shown for it.
            Assert.Equal(typeof(BBRootView), viewsContainer.GetViewType(typeof(BBRootViewModel)));
            Assert.Equal(typeof(TodayView), viewsContainer.GetViewType(typeof(TodayViewModel)));

            // The staging configuration takes the backend from config.json in external storage.
            var configuration = Mvx.Resolve<IConfigurationService>();
            // The URL and channel code are read from config.json only by this call, so it runs
            // before they are compared.
            await configuration.UpdateSoaInfoAccordingToConfiguration();
            Assert.Equal("http://backend.test:8080", configuration.SoaBaseUrl);
            Assert.Equal("samplekitchen-app", configuration.SoaChannelCode);

            // Core registers for push notifications only when this permission reads Allowed.
            Assert.Equal(NMPermissionStatus.Allowed, await Mvx.Resolve<INMPermissionService>().GetPermissionStatus(NMPermission.PushNotifications));
        }
    }
}
