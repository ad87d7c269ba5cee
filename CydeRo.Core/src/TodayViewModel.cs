/*
 * Supplies the Today screen to the recipe showcase base class: a three-list placeholder screen
 * first, then the real screen fetched from the screens process service. Start subscribes once to
 * the app-foreground message, and each such message triggers a screen update. Reachability changes
 * pass through the base handler first, then adjust the offline flags and content state, reloading
 * the screen when connectivity returns while the offline hint is shown. Each branch ends by
 * raising a change for ShouldShowOfflineHint so the view re-reads it.
 */
using System;
using System.Threading.Tasks;

using MvvmCross.Plugins.Messenger;

using QuasaDex.Core.Core;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;
using QuasaDex.Security.Core;

namespace CydeRo.Core
{
    public class TodayViewModel : AbstractRecipeShowcaseViewModel
    {
        #region Fields

        /// <summary>
        /// MvvmCross messenger subscriptions live only as long as their token is referenced, so the
        /// field keeps the foreground subscription alive; null means Start has not subscribed yet.
        /// </summary>
        private MvxSubscriptionToken _appWillEnterForegroundMessageToken;

        #endregion


        #region Constructor

        public TodayViewModel(IAuthenticationProcessService authenticationProcessService,
                              IScreensProcessService screensProcessService,
                              IRecipeProcessService recipeProcessService,
                              INMDataContainerService dataContainerService,
                              INMDeviceInfoService deviceInfoService,
                              IExceptionReportingService exceptionReportingService,
                              INotificationPermissionMotivationService notificationPermissionMotivationService,
                              ISubscriptionProcessService subscriptionProcessService,
                              IUrlHelperService urlHelperService,
                              IWebViewUrlProcessService webViewUrlProcessService)
            : base(authenticationProcessService,
                   screensProcessService,
                   recipeProcessService,
                   dataContainerService,
                   deviceInfoService,
                   exceptionReportingService,
                   notificationPermissionMotivationService,
                   subscriptionProcessService,
                   urlHelperService,
                   webViewUrlProcessService)
        {
        }

        #endregion

        #region Start & Appearing

        public override void Start()
        {
            base.Start();
            // Guards against subscribing again if Start runs more than once, which would otherwise
            // run one update per subscription on each foreground event.
            if (this._appWillEnterForegroundMessageToken == null)
            {
                // The message payload is ignored; only its arrival triggers the refresh.
                this._appWillEnterForegroundMessageToken = Messenger.Subscribe<NMAppWillEnterForegroundMessage>((message) => HandleAppWillEnterForegroundMessage());
            }
        }

        #endregion

        #region Title

        /// <summary>
        /// Looked up from resources by key each time the property is read.
        /// </summary>
        public override string Title => NMResources.GetString("TodayTitle");

        #endregion

        #region Abstract base class overrides

        // Template methods

        protected override ScreenWithItemLists CreateInterimScreen()
        {
            var screenWithItemLists = ScreenWithItemLists.CreateInterimScreenWithItemLists();

            // Each interim list gets a layout and a position; the three layouts must stay distinct
            // from one another.
            var itemListWithLayout = ItemListWithLayout.CreateInterimListWithLayout(LayoutOids.RecipeListLargePager, 0);
            screenWithItemLists.Content.Add(itemListWithLayout);

            // Added second but given position 2, while the small quad list added after it gets
            // position 1, so Content order and position values differ.
            var articleItemListWithLayout = ItemListWithLayout.CreateInterimListWithLayout(LayoutOids.RecipeListLarge, 2);
            screenWithItemLists.Content.Add(articleItemListWithLayout);

            var recipeItemListWithLayout = ItemListWithLayout.CreateInterimListWithLayout(LayoutOids.RecipeListSmallQuad, 1);
            screenWithItemLists.Content.Add(recipeItemListWithLayout);

            return screenWithItemLists;
        }

        protected override Task<ScreenWithItemLists> ProvideUpdatedScreen()
        {
            // The method is not async, so this catch only sees exceptions thrown while
            // GetTodayScreen starts; a fault inside the returned task reaches whoever awaits it.
            try
            {
                return this._screensProcessService.GetTodayScreen();
            }
            catch (Exception e)
            {
                // The configuration service is resolved from the IoC container only on failure.
                var configService = MvvmCross.Platform.Mvx.Resolve<IConfigurationService>();
                if (configService.BuildConfig == AppBuildConfig.Develop)
                {
                    this._exceptionReportingService.ReportDebugException(e.GetInnermostException());
                }
                // Rethrowing with a bare throw keeps the original stack trace and leaves handling
                // to the caller.
                throw;
            }
        }

        private async Task HandleAppWillEnterForegroundMessage()
        {
            await this.UpdateScreen();
        }

        protected override async Task OnInternetAvailabilityChanged(bool isInternetAvailable)
        {
            // The base handler runs first, and the Today-specific reload follows it.
            await base.OnInternetAvailabilityChanged(isInternetAvailable);
            await this.UpdateForChangedReachability(isInternetAvailable);
        }

        private async Task UpdateForChangedReachability(bool isInternetConnectionAvailable)
        {
#pragma warning disable PC003 // Native method not supported in portable code
            // Try reloading the screen when internet becomes available as the app may have started offline:
            if ((this.ShouldShowOfflineHint) && (isInternetConnectionAvailable) && !(this.IsUpdating))
            {
                // The reload runs only while the hint is shown, the device is online and no update
                // is already running, which avoids starting a second concurrent update.
                try
                {
                    await this.UpdateScreen();

                    // Reached only after a successful update: both offline flags are cleared and
                    // the content state is restored.
                    this.ContentState = ContentState.HasContent;
                    this._deviceOfflineExceptionOccurred = false;
                    this._reachabilityCallbackReportedOffline = false;

                    this.RaisePropertyChanged(() => this.ShouldShowOfflineHint);
                }
                catch (Exception e)
                {
                    // A failed reload is reported, not propagated, and the flags stay as they
                    // were, so the offline hint remains.
                    this._exceptionReportingService.ReportException(e, true);
                }
            }
            else if (!(isInternetConnectionAvailable))
            {
                // Going offline sets the reachability flag and marks the screen as having no
                // content.
                this._reachabilityCallbackReportedOffline = true;

                this.ContentState = ContentState.NoContent;
                this.RaisePropertyChanged(() => this.ShouldShowOfflineHint);
            }
            else if (isInternetConnectionAvailable)
            {
                // Reached when online but the hint is not shown or an update is running; only the
                // reachability flag is cleared, and the offline-exception flag is left unchanged.
                this._reachabilityCallbackReportedOffline = false;
                this.RaisePropertyChanged(() => this.ShouldShowOfflineHint);
            }
#pragma warning restore PC003 // Native method not supported in portable code
        }

        #endregion
    }
}
