/*
 * Sets up the shared application object on top of the MvvmCross container. Initialize registers
 * the services, then starts the language, tracking and favorites and notes data services, arranges
 * for the purchases service to be configured once it exists, and begins a one-time logout on first
 * launch. The launch, foreground and background hooks each resolve the automated-tasks service and
 * run a different subset of its task groups. Services are looked up with Mvx.Resolve at call time,
 * so the hooks and callbacks here depend on Initialize having registered them first.
 */
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    /// <summary>
    /// Shared app object: registers services, starts the root view model and runs automated tasks
    /// on launch, resume and backgrounding.
    /// </summary>
    public class App : NMApp
    {
        #region Constructors

        /// <summary>
        /// Does no setup of its own; all registration and start-up work happens in Initialize.
        /// </summary>
        public App() : base()
        {
        }

        #endregion

        #region Starting the App

        /// <summary>
        /// The returned start object makes the root view model the first screen shown.
        /// </summary>
        protected override IMvxAppStart CreateAppStart()
        {
            return new MvxAppStart<BBRootViewModel>();
        }

        #endregion

        #region NMApp Initialization

        /// <summary>
        /// Order matters: services must be registered before InitializeServices resolves them, and
        /// CleanCredentialsIfNecessary needs both.
        /// </summary>
        public override void Initialize()
        {
            // The base class setup runs first, before this class registers or resolves anything.
            base.Initialize();
            // Registration only records the mappings; no instance is built until its interface is
            // first resolved.
            this.RegisterServices();
            // Resolving lazily constructed singletons here builds them for the first time,
            // together with anything their constructors need.
            this.InitializeServices();
            // Not awaited, so Initialize returns before the logout finishes and any exception from
            // it goes unobserved.
            this.CleanCredentialsIfNecessary();
        }

        #endregion

        #region OnApp....(Will|Did) methods

        /// <summary>
        /// On launch the blocking tasks run to completion before the async ones start.
        /// </summary>
        protected override void OnAppWillFinishLaunching()
        {
            // The base hook runs before any automated task starts.
            base.OnAppWillFinishLaunching();

            // Resolved at call time rather than kept in a field; being registered as a singleton,
            // it is the same instance across all three hooks.
            var automatedTasksProcessService = Mvx.Resolve<IAutomatedTasksProcessService>();
            automatedTasksProcessService.RunAutomatedBlockingTasksForLaunchOnly();
            automatedTasksProcessService.RunAutomatedBlockingTasksForLaunchAndForegrounding();
            // Called last, so the async group begins only after both blocking groups have
            // returned.
            automatedTasksProcessService.RunAutomatedAsyncTasksForLaunchAndForegrounding();
        }

        /// <summary>
        /// On resume the tasks for launch and foregrounding run again; the launch-only ones are not
        /// repeated.
        /// </summary>
        protected override void OnAppWillEnterForeground()
        {
            base.OnAppWillEnterForeground();

            var automatedTasksProcessService = Mvx.Resolve<IAutomatedTasksProcessService>();
            automatedTasksProcessService.RunAutomatedBlockingTasksForLaunchAndForegrounding();
            automatedTasksProcessService.RunAutomatedAsyncTasksForLaunchAndForegrounding();
        }

        /// <summary>
        /// Backgrounding runs only the async group meant for it; no blocking tasks run here.
        /// </summary>
        protected override void OnAppDidEnterBackground()
        {
            base.OnAppDidEnterBackground();

            var automatedTasksProcessService = Mvx.Resolve<IAutomatedTasksProcessService>();
            automatedTasksProcessService.RunAutomatedAsyncTasksForBackgrounding();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// RegisterType gives a new instance per resolve; LazyConstructAndRegisterSingleton shares
        /// one instance, built on first resolve.
        /// </summary>
        private void RegisterServices()
        {
            // General Services          

            Mvx.RegisterType<IExceptionReportingService, ExceptionReportingService>();
            // Per-resolve types: each Resolve or constructor injection of these interfaces builds
            // a new object, so any state they keep lasts only as long as that caller holds the
            // instance.
            Mvx.RegisterType<IPunctuationPointService, PunctuationPointService>();
            Mvx.RegisterType<IRecipeImageProcessService, RecipeImageProcessService>();
            Mvx.RegisterType<IRecipeSearchService, RecipeSearchService>();
            Mvx.RegisterType<IHitBySpoonService, HitBySpoonService>();
            Mvx.RegisterType<ISsoService, SsoService>();
            Mvx.RegisterType<IUsageProcessService, UsageProcessService>();
            Mvx.RegisterType<INavigationControllerService, NavigationControllerService>();
            Mvx.RegisterType<IRecipeScanProcessService, RecipeScanProcessService>();
            Mvx.RegisterType<IRegistrationProcessService, RegistrationProcessService>();

            // Services that hold state, such as data caches, the messenger and the operation
            // queue, must stay singletons or callers would see different copies.
            Mvx.LazyConstructAndRegisterSingleton<INMShowViewModelCompletionTrackingService, NMShowViewModelCompletionTrackingService>();
            Mvx.LazyConstructAndRegisterSingleton<INMMessenger, NMMessenger>();
            Mvx.LazyConstructAndRegisterSingleton<IDeepLinkProcessService, DeepLinkProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<INMDeepLinkToPendingActionsTranslatorService, NMDeepLinkToPendingActionsTranslatorService>();
            Mvx.LazyConstructAndRegisterSingleton<INMOperationQueueService, NMOperationQueueService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeProcessService, RecipeProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeDetailsProcessService, RecipeDetailsProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeCookingStepsProcessService, RecipeCookingStepsProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<INumberFormattingService, NumberFormattingService>();
            Mvx.LazyConstructAndRegisterSingleton<INotificationProcessService, NotificationProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IImageResourcesService, ImageResourceService>();
            Mvx.LazyConstructAndRegisterSingleton<ILanguageProcessService, LanguageProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IWebViewUrlProcessService, WebViewUrlProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IBackendUrlProcessService, BackendUrlProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IBBTokenService, BBTokenService>();

            // Backend processes

            Mvx.LazyConstructAndRegisterSingleton<ITealiumDataLayerService, TealiumDataLayerService>();
            Mvx.LazyConstructAndRegisterSingleton<ITealiumHelperService, TealiumHelperService>();
            Mvx.LazyConstructAndRegisterSingleton<IAdjustTrackingService, AdjustTrackingService>();
            Mvx.LazyConstructAndRegisterSingleton<IAuthenticationBackendService, AuthenticationBackendService>();
            Mvx.LazyConstructAndRegisterSingleton<ISecureDataStorageService, SecureDataStorageService>();
            Mvx.LazyConstructAndRegisterSingleton<IAuthenticationProcessService, AuthenticationProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeBackendService, RecipeBackendService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeDetailsDataService, RecipeDetailsDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IUserPreferencesDataService, UserPreferencesDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeListDataService, RecipeListDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IFavoriteRecipesDataService, FavoriteRecipesDataService>();
            // Resolved by each of the three lifecycle hooks above, which all get this one shared
            // instance.
            Mvx.LazyConstructAndRegisterSingleton<IAutomatedTasksProcessService, AutomatedTasksProcessServices>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeCookingModeAnalyticsProcessService, RecipeCookingModeAnalyticsProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<INotificationPermissionMotivationService, NotificationPermissionMotivationService>();
            Mvx.LazyConstructAndRegisterSingleton<IDatabaseService, DatabaseService>();
            Mvx.LazyConstructAndRegisterSingleton<IFavoriteRecipesBackendService, FavoriteRecipesBackendService>();
            Mvx.LazyConstructAndRegisterSingleton<IFavoriteRecipeChangeDataService, FavoriteRecipeChangeDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IFavoriteRecipesSynchronizationService, FavoriteRecipesSynchronizationService>();
            Mvx.LazyConstructAndRegisterSingleton<IWeNeedSupportProcessService, WeNeedSupportProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IRatingProcessService, RatingProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IScreensProcessService, ScreensProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IScreenBackendService, ScreenBackendService>();
            Mvx.LazyConstructAndRegisterSingleton<IScreenDataService, ScreenDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IVersionBackendService, VersionBackendService>();
            Mvx.LazyConstructAndRegisterSingleton<IAppVersionProcessService, AppVersionProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IBackendCompatibilityProcessService, BackendCompatibilityProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeFilterDataService, RecipeFilterDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeFilterProcessService, RecipeFilterProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<ISubscriptionProcessService, SubscriptionProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<ICommonViewItemsGeneratorService, CommonViewItemsGeneratorService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeCategoryProcessService, RecipeCategoryProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IUlKeyEncodingService, UlKeyEncodingService>();
            Mvx.LazyConstructAndRegisterSingleton<IUlKeyProcessService, UlKeyProcessService>();
            Mvx.LazyConstructAndRegisterSingleton<IWhatsNewService, WhatsNewService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipesDetailsNotesSynchronizationService, RecipesDetailsNotesSynchronizationService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeDetailsNotesChangeDataService, RecipeDetailsNotesChangeDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IRecipeDetailsNotesBackendService, RecipeDetailsNotesBackendService>();
            // The configuration service resolves this while updating the staging service info, so
            // it must be registered before that update runs.
            Mvx.LazyConstructAndRegisterSingleton<IExternalStorageDataService, ExternalStorageDataService>();
        }

        /// <summary>
        /// Language is set up first, before the tracking and data services start.
        /// </summary>
        private void InitializeServices()
        {
            // Each service is resolved, which for a lazy singleton builds it, and then initialized
            // before the next one is touched.
            var languageProcessService = Mvx.Resolve<ILanguageProcessService>();
            languageProcessService.InitializeSelectedLanguage();

            var tealiumTrackingService = Mvx.Resolve<ITealiumTrackingService>();
            tealiumTrackingService.Initialize();

            var adjustTrackingService = Mvx.Resolve<IAdjustTrackingService>();
            adjustTrackingService.Initialize();

            var favoriteRecipesDataService = Mvx.Resolve<IFavoriteRecipesDataService>();
            favoriteRecipesDataService.Initialize();

            var favoriteRecipeChangeDataService = Mvx.Resolve<IFavoriteRecipeChangeDataService>();
            favoriteRecipeChangeDataService.Initialize();

            var recipesDetailsNotesChangeDataService = Mvx.Resolve<IRecipeDetailsNotesChangeDataService>();
            recipesDetailsNotesChangeDataService.Initialize();

            // Runs last; the purchases service is configured later, once it is registered.
            this.ConfigureRevenueCat();
        }

        private void ConfigureRevenueCat()
        {
            // The callback fires when the purchases service gets registered, or at once if it
            // already is, so this works whatever the platform registration order.
            Mvx.CallbackWhenRegistered<QuasaDex.RevenueCat.Core.INMRCPurchasesService>(async purchasesService =>
            {
                // Resolved when the callback runs, not when ConfigureRevenueCat is called, so it
                // sees whatever is registered at that later time.
                var authenticationProcessService = Mvx.Resolve<IAuthenticationProcessService>();
                // The awaits run inside the callback, so ConfigureRevenueCat and Initialize do not
                // wait for them; if GetUserId throws, Configure is never reached.
                var loggedInUserId = await authenticationProcessService.GetUserId();

                var configurationService = Mvx.Resolve<IConfigurationService>();
                // Production gets its own key and every other backend the shared one, with a new
                // object built for this read.
                var rcConfig = configurationService.RevenueCatConfig;
                // The user id is written into the config object returned by RevenueCatConfig,
                // which builds a new object on each read.
                rcConfig.AppUserId = loggedInUserId;

                // Whatever GetUserId returned, including null, is passed on in the config
                // unchanged.
                purchasesService.Configure(rcConfig);
            });
        }

        /// <summary>
        /// Logs out once on the very first launch; the flag is set only after the logout finishes,
        /// so a failed logout is retried on the next launch.
        /// </summary>
        private async System.Threading.Tasks.Task CleanCredentialsIfNecessary()
        {
            // Both were registered in RegisterServices, which Initialize runs before this method.
            var userPreferencesDataService = Mvx.Resolve<IUserPreferencesDataService>();
            var authenticationProcessService = Mvx.Resolve<IAuthenticationProcessService>();

            // A logout happens only while this flag is false; once it is set, later launches skip
            // straight past.
            if (!(userPreferencesDataService.HaveCredentialsBeenCleanedOnFirstLaunch))
            {
                await authenticationProcessService.Logout();
                userPreferencesDataService.HaveCredentialsBeenCleanedOnFirstLaunch = true;
            }
        }

        #endregion
    }
}
