/*
 * Drives a recipe showcase screen. A subclass supplies a placeholder screen layout and a loader
 * for the real one, and this base class turns each item list into list sections that the view
 * binds through SectionedViewItems. Start first shows placeholder items built from the interim
 * layout. UpdateScreen then fetches the real screen through ProvideUpdatedScreen and rebuilds the
 * sections, and overlapping refreshes share one pending task. On each appearance the login state,
 * subscription type and gluten-free show-all flag are compared with their last-seen values, and
 * the code either reloads the screen or only re-queries the favorite flags of the items already
 * built. Item taps open recipe details, product links or video web views, and favorite toggles run
 * through the authentication service and then publish a user-updated message.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Core.Core;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    /// <summary>
    /// Subclasses implement only CreateInterimScreen and ProvideUpdatedScreen. Section building,
    /// offline handling, click routing and favorite refresh are shared here.
    /// </summary>
    public abstract class AbstractRecipeShowcaseViewModel : TrackingViewModel
    {
        protected readonly IAuthenticationProcessService _authenticationProcessService;
        protected readonly IScreensProcessService _screensProcessService;
        protected readonly IRecipeProcessService _recipeProcessService;
        protected readonly INMDataContainerService _dataContainerService;
        protected readonly INMDeviceInfoService _deviceInfoService;
        protected readonly IExceptionReportingService _exceptionReportingService;
        protected readonly INotificationPermissionMotivationService _notificationPermissionMotivationService;
        protected readonly ISubscriptionProcessService _subscriptionProcessService;
        private readonly IUrlHelperService _urlHelperService;
        private readonly IWebViewUrlProcessService _webViewUrlProcessService;
        /// <summary>
        /// Last-seen login state. It starts false, so a user who is logged in on the first
        /// appearance always triggers a reload. OnUserUpdatedMessage resets it to false to force
        /// the same outcome later.
        /// </summary>
        private bool _wasLoggedInOnLastAppearance = false;
        /// <summary>
        /// Compared with the current subscription type on each appearance. It starts at the enum's
        /// default value.
        /// </summary>
        private SubscriptionType _subscriptionTypeOnLastAppearance;
        /// <summary>
        /// Last-seen result of the gluten-free show-all check, the third input to the reload
        /// decision in UpdateViewItemsIfLoginStateChanged.
        /// </summary>
        private bool _shouldShowAllRecipes = false;

        /// <summary>
        /// Non-null only while UpdateScreen is running. Callers that arrive during that time await
        /// its Task instead of starting a second load, and IsUpdating reads this field.
        /// </summary>
        private TaskCompletionSource<bool> _updateViewItemsTcs;
        /// <summary>
        /// Set when loading the screen throws DeviceOfflineException. This class only ever sets it
        /// to true, and ShouldShowOfflineHint reads it.
        /// </summary>
        protected bool _deviceOfflineExceptionOccurred = false;
        /// <summary>
        /// Never assigned in this class. It is read only by ShouldShowOfflineHint, alongside the
        /// offline exception flag.
        /// </summary>
        protected bool _reachabilityCallbackReportedOffline = false;
        /// <summary>
        /// The layout that sections are built from. It holds the interim placeholder until a load
        /// returns, and then the loaded screen. Both CreateInterimViewItems and CreateViewItems
        /// iterate its Content.
        /// </summary>
        private ScreenWithItemLists _screenWithItemLists;

        /// <summary>
        /// Non-null after the first appearance, so the UserUpdatedMessage subscription is made only
        /// once.
        /// </summary>
        private MvxSubscriptionToken _userUpdatedMessageToken;
        /// <summary>
        /// Backing list for SectionedViewItems. RefreshFavoriteStatesForAllViewItems walks this
        /// field directly instead of going through the property.
        /// </summary>
        protected IList<NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>> _sectionedViewItems;

        /// <summary>
        /// Stores the services and seeds an empty section list plus the shared interim screen, so
        /// bindings and the favorite refresh have valid, non-null data before Start runs.
        /// </summary>
        protected AbstractRecipeShowcaseViewModel(
            IAuthenticationProcessService authenticationProcessService,
            IScreensProcessService screensProcessService,
            IRecipeProcessService recipeProcessService,
            INMDataContainerService dataContainerService,
            INMDeviceInfoService deviceInfoService,
            IExceptionReportingService exceptionReportingService,
            INotificationPermissionMotivationService notificationPermissionMotivationService,
            ISubscriptionProcessService subscriptionProcessService,
            IUrlHelperService urlHelperService,
            IWebViewUrlProcessService webViewUrlProcessService)
        {
            _authenticationProcessService = authenticationProcessService;
            _screensProcessService = screensProcessService;
            _recipeProcessService = recipeProcessService;
            _dataContainerService = dataContainerService;
            _deviceInfoService = deviceInfoService;
            _exceptionReportingService = exceptionReportingService;
            _notificationPermissionMotivationService = notificationPermissionMotivationService;
            _subscriptionProcessService = subscriptionProcessService;
            _urlHelperService = urlHelperService;
            _webViewUrlProcessService = webViewUrlProcessService;

            _sectionedViewItems = new List<NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>>();
            _screenWithItemLists = ScreenWithItemLists.CreateInterimScreenWithItemLists();
        }

        public override void Start()
        {
            base.Start();

            // Starts the placeholder-then-load sequence. The returned task is not awaited, so
            // Start returns before the screen has loaded.
            LoadData();
        }

        /// <summary>
        /// Replaces the screen with the subclass's interim layout, builds placeholder items from
        /// it, then loads the real screen. RetryAfterOfflineCommand runs this too, so a retry shows
        /// placeholders again before reloading.
        /// </summary>
        private async Task LoadData()
        {
            _screenWithItemLists = CreateInterimScreen();

            CreateInterimViewItems();
            await UpdateScreen();
        }

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();
            // Chooses between a full reload and a favorite-only refresh. The task is not awaited,
            // so that work continues after this method returns.
            UpdateViewItemsIfLoginStateChanged();

            // Subscribes on the first appearance only, and later appearances reuse the token. The
            // handler runs on the main thread.
            if (_userUpdatedMessageToken == null)
            {
                _userUpdatedMessageToken = Messenger.SubscribeOnMainThread<UserUpdatedMessage>(OnUserUpdatedMessage);
            }
        }

        protected string MvxTraceTag => GetType().Name;

        /// <summary>
        /// True only when the content state is NoContent and an offline error or report has been
        /// recorded. For example, NoContent after a DeviceOfflineException gives true, while shown
        /// content with the flag still set gives false.
        /// </summary>
        public bool ShouldShowOfflineHint => ContentState == ContentState.NoContent && (_deviceOfflineExceptionOccurred || _reachabilityCallbackReportedOffline);

        public string OfflineHintTitle => NMResources.GetString("CommonOfflineTitle");

        public string OfflineHintDescription => NMResources.GetString("CommonOfflineDescription");

        public string OfflineButtonTitle => NMResources.GetString("CommonOfflineButtonTitle");

        /// <summary>
        /// True exactly while UpdateScreen holds a pending completion source.
        /// </summary>
        protected bool IsUpdating => _updateViewItemsTcs != null;

        /// <summary>
        /// Assigning replaces the whole list and raises the change notification so the bound list
        /// reloads. Changes inside the list are not announced.
        /// </summary>
        public IList<NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>> SectionedViewItems
        {
            get { return _sectionedViewItems; }
            set
            {
                _sectionedViewItems = value;
                RaisePropertyChanged(nameof(SectionedViewItems));
            }
        }

        /// <summary>
        /// Each read builds a new command, so every view item and container that reads it holds its
        /// own instance, but all of them run the same dispatch below. Null items and interim
        /// placeholders are ignored.
        /// </summary>
        public IMvxCommand ItemClickCommand
        {
            get
            {
                return new MvxAsyncCommand<ViewItem>(async (viewItem) =>
                {
                    if (viewItem == null) return;

                    if (viewItem is AbstractRecipeViewItem recipeViewItem)
                    {
                        if (recipeViewItem.IsInterim) return;

                        // The recipe is stored in the data container, and the value returned by
                        // SaveData becomes the navigation input for the details screen.
                        RecipeDetailsViewModel.Input input = new RecipeDetailsViewModel.Input(_dataContainerService.SaveData(recipeViewItem.Recipe));
                        ShowViewModel<RecipeDetailsViewModel>(input);

                        // Navigation starts first, and the notification-permission prompt check
                        // runs afterward only for featured or weekend recipes. Large and pager
                        // recipe items built here use Unknown as their category, so taps on them
                        // never reach these checks.
                        if (recipeViewItem.RecipeCategoryType == RecipeCategoryType.Featured)
                        {
                            await _notificationPermissionMotivationService.ShowNotificationPermissionMotivationAfterHavingOpenedFeaturedRecipeIfNecessary();
                        }
                        else if (recipeViewItem.RecipeCategoryType == RecipeCategoryType.Weekend)
                        {
                            await _notificationPermissionMotivationService.ShowNotificationPermissionMotivationAfterHavingOpenedWeekendRecipeIfNecessary();
                        }
                    }
                    else if (viewItem is ProductViewItem productViewItem)
                    {
                        if (productViewItem.IsInterim) return;

                        // Tracks the click with the page's type name and the product's display
                        // name before the link is resolved.
                        await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingProductClickAction"), productViewItem.DisplayName, null);

                        // The shop URL is turned into one carrying single sign-on before it is
                        // opened.
                        string productUrlWithSSo = await _webViewUrlProcessService.GetUrlForProductWithSso(productViewItem.ShopUrl);
                        // The second argument passed to OpenUrl is true only on iOS.
                        bool shouldOpenInSafari = _deviceInfoService.Platform == NMPlatform.iOS;

                        // When the URL helper reports it cannot open the URL, the app's web view
                        // screen shows it instead.
                        if (_urlHelperService.CanOpenUrl(productUrlWithSSo))
                        {
                            _urlHelperService.OpenUrl(productUrlWithSSo, shouldOpenInSafari);
                        }
                        else
                        {
                            WebViewViewModel.Input input = new WebViewViewModel.Input("", productUrlWithSSo);
                            ShowViewModel<WebViewViewModel>(input);
                        }
                    }
                    else if (viewItem is VideoViewItem videoViewItem)
                    {
                        if (videoViewItem.IsInterim) return;

                        // Videos always open in the web view screen, and here the third
                        // constructor argument is true, unlike the product fallback.
                        WebViewViewModel.Input input = new WebViewViewModel.Input("", videoViewItem.Url, true);
                        ShowViewModel<WebViewViewModel>(input);
                    }
                });
            }
        }

        public IMvxCommand RetryAfterOfflineCommand
        {
            get
            {
                // Reruns LoadData, so placeholders replace the offline state before the reload. If
                // a load is already running, UpdateScreen awaits that load instead of starting
                // another.
                return new MvxAsyncCommand(async () =>
                {
                    await LoadData();
                });
            }
        }

        public IMvxCommand ShowMagazineRecipesCommand
        {
            get
            {
                return new MvxCommand(ShowCurrentMagazineRecipeList);
            }
        }

        private void ShowCurrentMagazineRecipeList()
        {
            // On iOS the magazine recipe list opens directly. Other platforms open it through a
            // hosting screen.
            if (_deviceInfoService.Platform == NMPlatform.iOS)
            {
                ShowViewModel<NewspaperRecipesViewModel>();
            }
            else
            {
                ShowViewModel<NewspaperRecipesHostingViewModel>();
            }
        }

        /// <summary>
        /// On iOS the title is returned unchanged. Elsewhere it is upper-cased with the current
        /// culture, so for example "All" becomes "ALL".
        /// </summary>
        private string GetButtonTitleForPlatform(string title, NMPlatform platForm)
        {
            if(platForm == NMPlatform.iOS)
            {
                return title;
            }
            return title.ToUpper();
        }

        /// <summary>
        /// Builds placeholder sections from the interim layout: three pager items, one large item
        /// or four small items per list, each made from one shared interim recipe. Layouts other
        /// than these three are skipped. The item views get no click or favorite commands of their
        /// own.
        /// </summary>
        private void CreateInterimViewItems()
        {
            List<NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>> sectionedViewItems = new List<NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>>();

            foreach (ItemListWithLayout itemListWithLayout in _screenWithItemLists.Content)
            {
                if (itemListWithLayout.LayoutOid == LayoutOids.RecipeListLargePager)
                {
                    IList<ViewItem> recipeViewItems = CreateInterimViewItems<ViewItem>(recipe => new RecipeLargePagerViewItem(recipe, RecipeCategoryType.Unknown), 3);

                    sectionedViewItems.Add(CreatePagerContainerSectionItem(recipeViewItems));
                }
                else if (itemListWithLayout.LayoutOid == LayoutOids.RecipeListLarge)
                {
                    IList<ViewItem> recipeViewItems = CreateInterimViewItems<ViewItem>(recipe => new RecipeLargeViewItem(recipe, RecipeCategoryType.Unknown), 1);
                    // The header gets a single-space title instead of a list title.
                    sectionedViewItems.Add(CreateRecipeLargeContainerSectionItem(recipeViewItems, " "));
                }
                else if (itemListWithLayout.LayoutOid == LayoutOids.RecipeListSmallQuad)
                {
                    IList<ViewItem> recipeViewItems = CreateInterimViewItems<ViewItem>(recipe => new RecipeSmallViewItem(recipe), 4);

                    sectionedViewItems.Add(CreateRecipeSmallQuadContainerSectionItem(recipeViewItems, " "));
                }
            }

            SectionedViewItems = sectionedViewItems;
        }

        /// <summary>
        /// Calls the factory numberOfViewItems times with the same interim recipe instance, so all
        /// placeholders share that one recipe. A count of zero or less gives an empty list.
        /// </summary>
        private IList<TViewItem> CreateInterimViewItems<TViewItem>(Func<Recipe, TViewItem> createViewItemAction, int numberOfViewItems)
        {
            Recipe interimRecipe = Recipe.CreateInterimRecipe();
            List<TViewItem> viewItems = new List<TViewItem>();

            for (int index = 0; index < numberOfViewItems; index++)
            {
                viewItems.Add(createViewItemAction(interimRecipe));
            }

            return viewItems;
        }

        /// <summary>
        /// Merges overlapping reloads. A caller that arrives during a load awaits the pending task
        /// and returns without running another load.
        /// </summary>
        protected async Task UpdateScreen()
        {
            if (_updateViewItemsTcs != null)
            {
                await _updateViewItemsTcs.Task;
                return;
            }

            _updateViewItemsTcs = new TaskCompletionSource<bool>();

            try
            {
                await UpdateScreenInternal();
            }
            finally
            {
                _updateViewItemsTcs.SetResult(true);
                _updateViewItemsTcs = null;
            }
        }

        /// <summary>
        /// Loads the screen and rebuilds the sections, handling errors by type. An offline error
        /// sets NoContent and the offline flag. Invalid credentials are reported and retried. Any
        /// other error is wrapped in ScreenException and reported, without touching the current
        /// sections or content state.
        /// </summary>
        private async Task UpdateScreenInternal(bool isRetryAfterInvalidCredentials = false)
        {
            try
            {
                // The layout field is replaced before items are built. If building then throws,
                // the field already holds the new screen while the old sections stay bound.
                _screenWithItemLists = await ProvideUpdatedScreen();
                CreateViewItems();

                RaisePropertyChanged(() => ShouldShowOfflineHint);
            }
            catch (DeviceOfflineException exception)
            {
                // This is checked before the flag below is set. On a first offline failure with no
                // reachability report the hint is false here, so nothing is reported. A later
                // failure finds NoContent and the flag set, so that one is reported.
                if (ShouldShowOfflineHint)
                {
                    _exceptionReportingService.ReportException(exception, true);
                }

                ContentState = ContentState.NoContent;
                _deviceOfflineExceptionOccurred = true;
                RaisePropertyChanged(() => ShouldShowOfflineHint);
            }
            catch (InvalidCredentialsException exception)
            {
                await _exceptionReportingService.ReportExceptionAsync(exception, true);
                // Retries itself once: if the retry also throws InvalidCredentialsException, it is
                // reported and no further call is made.
                if (!isRetryAfterInvalidCredentials)
                {
                    await UpdateScreenInternal(isRetryAfterInvalidCredentials: true);
                }
            }
            catch (Exception exception)
            {
                ScreenException screenException = new ScreenException("An error occurred while retrieving a screen", exception);
                _exceptionReportingService.ReportException(screenException, false);
            }
        }

        /// <summary>
        /// Builds the real sections from the loaded layout. Each of the three layouts has a factory
        /// that maps recipes, products and videos to view items wired to ItemClickCommand. Any
        /// other list item type throws NMException, which abandons the whole rebuild, so
        /// SectionedViewItems is not replaced. Unknown layouts are skipped.
        /// </summary>
        private void CreateViewItems()
        {
            List<NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>> sectionedViewItems = new List<NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>>();

            foreach (ItemListWithLayout itemListWithLayout in _screenWithItemLists.Content)
            {
                if (itemListWithLayout.LayoutOid == LayoutOids.RecipeListLargePager)
                {
                    Func<ListItem, ViewItem> createViewItemAction = (listItem) =>
                    {
                        if (listItem is Recipe recipe)
                        {
                            return new RecipeLargePagerViewItem(recipe, RecipeCategoryType.Unknown) { ItemClickCommand = ItemClickCommand };
                        }
                        else if (listItem is Product product)
                        {
                            return new ProductViewItem(product) { ItemClickCommand = ItemClickCommand };
                        }
                        else if (listItem is Video video)
                        {
                            return new VideoViewItem(video) { ItemClickCommand = ItemClickCommand };
                        }
                        else
                        {
                            throw new NMException();
                        }
                    };

                    IList<ViewItem> viewItems = CreateViewItems(createViewItemAction, itemListWithLayout.ItemList);
                    // Pager sections get a header with no title.
                    sectionedViewItems.Add(CreatePagerContainerSectionItem(viewItems));
                }
                else if (itemListWithLayout.LayoutOid == LayoutOids.RecipeListLarge)
                {
                    Func<ListItem, ViewItem> createViewItemAction = (listItem) =>
                    {
                        if (listItem is Recipe recipe)
                        {
                            return new RecipeLargeViewItem(recipe, RecipeCategoryType.Unknown) { ItemClickCommand = ItemClickCommand };
                        }
                        else if (listItem is Product product)
                        {
                            return new ProductViewItem(product) { ItemClickCommand = ItemClickCommand };
                        }
                        else if (listItem is Video video)
                        {
                            return new VideoViewItem(video) { ItemClickCommand = ItemClickCommand };
                        }
                        else
                        {
                            throw new NMException();
                        }
                    };

                    IList<ViewItem> viewItems = CreateViewItems(createViewItemAction, itemListWithLayout.ItemList);
                    // Large sections use the list's own title as their header.
                    sectionedViewItems.Add(CreateRecipeLargeContainerSectionItem(viewItems, itemListWithLayout.ItemList.Title));
                }
                else if (itemListWithLayout.LayoutOid == LayoutOids.RecipeListSmallQuad)
                {
                    Func<ListItem, ViewItem> createViewItemAction = (listItem) =>
                    {
                        if(listItem is Recipe recipe)
                        {
                            return new RecipeSmallViewItem(recipe) { ItemClickCommand = ItemClickCommand };
                        }
                        else if (listItem is Product product)
                        {
                            return new ProductViewItem(product) { ItemClickCommand = ItemClickCommand };
                        }
                        else if (listItem is Video video)
                        {
                            return new VideoViewItem(video) { ItemClickCommand = ItemClickCommand };
                        }
                        else
                        {
                            throw new NMException();
                        }
                    };

                    IList<ViewItem> viewItems = CreateViewItems(createViewItemAction, itemListWithLayout.ItemList);
                    // Only the two current-magazine lists get a header button, which has a
                    // platform-specific title and opens the magazine recipe list. Every other
                    // small-quad section gets a title only.
                    if (ShouldShowAllButtonForRecipeListWithOid(itemListWithLayout.ItemList.Oid))
                    {
                        sectionedViewItems.Add(CreateRecipeSmallQuadContainerSectionItem(viewItems, itemListWithLayout.ItemList.Title, GetButtonTitleForPlatform(NMResources.GetString("TodaySectionMagazineButtonTitle"), _deviceInfoService.Platform), ShowMagazineRecipesCommand));
                    } else
                    {
                        sectionedViewItems.Add(CreateRecipeSmallQuadContainerSectionItem(viewItems, itemListWithLayout.ItemList.Title));
                    }
                }
            }

            SectionedViewItems = sectionedViewItems;
        }

        /// <summary>
        /// Matches the list id against the two current-magazine list ids. Any other id returns
        /// false.
        /// </summary>
        private bool ShouldShowAllButtonForRecipeListWithOid(long oid)
        {
            return oid == RecipeListOids.TodayCurrentMagazineRecipes || oid == RecipeListOids.TodayGlutenfreeCurrentMagazineRecipes;
        }

        /// <summary>
        /// Maps each wrapper's item through the factory, keeping the order. Recipe items also get a
        /// favorite toggle: inside the authentication gate it flips IsFavorite, persists the change
        /// and tracks the new state. The UserUpdatedMessage is published after the gate call
        /// completes, outside the gated action.
        /// </summary>
        private IList<ViewItem> CreateViewItems(Func<ListItem, ViewItem> createViewItemAction, ItemList itemList)
        {
            List<ViewItem> viewItems = new List<ViewItem>();

            foreach (ListItemWrapper listItemWrapper in itemList.ListItems)
            {
                ViewItem viewItem = createViewItemAction(listItemWrapper.ListItem);
                AbstractRecipeViewItem recipeViewItem = viewItem as AbstractRecipeViewItem;
                if (recipeViewItem != null)
                {
                    recipeViewItem.ToggleFavoriteCommand = new MvxAsyncCommand(async () =>
                    {
                        await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
                        {
                            // The flag is flipped before persisting, so the tracking call receives
                            // the new state.
                            recipeViewItem.IsFavorite = !recipeViewItem.IsFavorite;
                            await _recipeProcessService.UpdateRecipesFavoriteState(recipeViewItem.Recipe);
                            await TrackFavoriteSelectionEvent(recipeViewItem.IsFavorite);

                        });

                        Messenger.Publish(new UserUpdatedMessage(this, true));
                    });
                }

                viewItems.Add(viewItem);
            }

            return viewItems;
        }

        /// <summary>
        /// Reads the login state, subscription type and gluten-free show-all flag, and compares all
        /// three with the last-seen values. Any difference stores the new values and reloads the
        /// screen. Otherwise only the favorite flags are re-queried. For example, logging out
        /// between appearances turns true into false, so the screen reloads even when the
        /// subscription is unchanged.
        /// </summary>
        private async Task UpdateViewItemsIfLoginStateChanged()
        {
            bool isLoggedIn = await _authenticationProcessService.IsUserLoggedIn();
            SubscriptionType subscriptionType = await _subscriptionProcessService.GetSubscriptionType();
            bool shouldShowAllRecipes = await _subscriptionProcessService.ShouldShowAllRecipesWithGlutenFreeSubscription();

            // The stored values are updated before UpdateScreen runs. If a load is already in
            // progress, the call joins it, and the new state still counts as handled.
            if (_wasLoggedInOnLastAppearance != isLoggedIn || _subscriptionTypeOnLastAppearance != subscriptionType || _shouldShowAllRecipes != shouldShowAllRecipes)
            {
                _wasLoggedInOnLastAppearance = isLoggedIn;
                _subscriptionTypeOnLastAppearance = subscriptionType;
                _shouldShowAllRecipes = shouldShowAllRecipes;
                await UpdateScreen();
            }
            else
            {
                await RefreshFavoriteStatesForAllViewItems();
            }
        }

        /// <summary>
        /// Wraps all items in a single pager container under an empty header. The container also
        /// gets ItemClickCommand for taps it reports itself.
        /// </summary>
        protected NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem> CreatePagerContainerSectionItem(IList<ViewItem> recipeViewItems)
        {
            NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem> sectionedViewItem = new NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>();
            sectionedViewItem.Header = new TitleAndButtonHeaderViewItem();
            sectionedViewItem.Items = new List<ViewItem>() { new PagerContainerViewItem<ViewItem>(recipeViewItems) { ViewItemClickedCommand = ItemClickCommand } };

            return sectionedViewItem;
        }

        /// <summary>
        /// Wraps all items in a single large container under a header showing the given title.
        /// </summary>
        protected NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem> CreateRecipeLargeContainerSectionItem(IList<ViewItem> recipeViewItems, string headerTitle)
        {
            NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem> sectionedViewItem = new NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>();
            sectionedViewItem.Header = new TitleAndButtonHeaderViewItem() { HeaderTitle = headerTitle };
            sectionedViewItem.Items = new List<ViewItem>() { new RecipeLargeContainerViewItem<ViewItem>(recipeViewItems) { ViewItemClickedCommand = ItemClickCommand } };

            return sectionedViewItem;
        }

        /// <summary>
        /// Packs items four at a time into quad containers inside one small container. Each item
        /// fills the first empty slot of the current quad and gets an image tap command, and recipe
        /// items also get a favorite toggle. A quad is closed after every fourth item (index 3, 7,
        /// and so on) or after the last item. For example, six items give two quads: the first with
        /// all four slots filled, the second with only the first two. With no items the container
        /// holds no quads.
        /// </summary>
        protected NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem> CreateRecipeSmallQuadContainerSectionItem(IList<ViewItem> recipeViewItems, string headerTitle, string buttonTitle = null, IMvxCommand buttonCommand = null)
        {
            List<ViewItem> sectionedViewItemItems = new List<ViewItem>();

            List<RecipeSmallQuadContainerViewItem> recipeSmallQuadContainerViewItems = new List<RecipeSmallQuadContainerViewItem>();
            RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem> recipeSmallContainerViewItem = new RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem>(recipeSmallQuadContainerViewItems);

            RecipeSmallQuadContainerViewItem recipeSmallQuadContainerViewItemItem = new RecipeSmallQuadContainerViewItem();
            for (int index = 0; index < recipeViewItems.Count; index++)
            {
                ViewItem recipeViewItem = recipeViewItems[index];
                // A fresh local on each iteration, so the lambdas below capture this quad rather
                // than the outer variable that is reassigned when a new quad starts.
                RecipeSmallQuadContainerViewItem closureQuadContainerViewItem = recipeSmallQuadContainerViewItemItem;
                if (closureQuadContainerViewItem.FirstRecipe == null)
                {
                    closureQuadContainerViewItem.FirstRecipe = recipeViewItem;
                    AbstractRecipeViewItem firstRecipeViewItem = closureQuadContainerViewItem.FirstRecipe as AbstractRecipeViewItem;
                    if (firstRecipeViewItem != null)
                    {
                        closureQuadContainerViewItem.ToggleFirstRecipeFavoriteCommand = new MvxAsyncCommand(async () =>
                        {
                            await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
                            {
                                closureQuadContainerViewItem.IsFirstRecipeFavorite = !closureQuadContainerViewItem.IsFirstRecipeFavorite;
                                await _recipeProcessService.UpdateRecipesFavoriteState(firstRecipeViewItem.Recipe);
                                await TrackFavoriteSelectionEvent(closureQuadContainerViewItem.IsFirstRecipeFavorite);
                            });

                            Messenger.Publish(new UserUpdatedMessage(this, true));
                        });
                    }
                    // recipeViewItem is declared inside the loop, so each tap command captures its
                    // own item. Products and videos also get a tap command but no favorite toggle.
                    closureQuadContainerViewItem.FirstImageClickCommand = new MvxCommand(() => ItemClickCommand.Execute(recipeViewItem));
                }
                else if (closureQuadContainerViewItem.SecondRecipe == null)
                {
                    closureQuadContainerViewItem.SecondRecipe = recipeViewItem;
                    AbstractRecipeViewItem secondRecipeViewItem = closureQuadContainerViewItem.SecondRecipe as AbstractRecipeViewItem;
                    if (secondRecipeViewItem != null)
                    {
                        closureQuadContainerViewItem.ToggleSecondRecipeFavoriteCommand = new MvxAsyncCommand(async () =>
                        {
                            await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
                            {
                                closureQuadContainerViewItem.IsSecondRecipeFavorite = !closureQuadContainerViewItem.IsSecondRecipeFavorite;
                                await _recipeProcessService.UpdateRecipesFavoriteState(secondRecipeViewItem.Recipe);
                                await TrackFavoriteSelectionEvent(closureQuadContainerViewItem.IsSecondRecipeFavorite);
                            });

                            Messenger.Publish(new UserUpdatedMessage(this, true));
                        });
                    }
                    closureQuadContainerViewItem.SecondImageClickCommand = new MvxCommand(() => ItemClickCommand.Execute(recipeViewItem));
                }
                else if (closureQuadContainerViewItem.ThirdRecipe == null)
                {
                    closureQuadContainerViewItem.ThirdRecipe = recipeViewItem;
                    AbstractRecipeViewItem thirdRecipeViewItem = closureQuadContainerViewItem.ThirdRecipe as AbstractRecipeViewItem;
                    if (thirdRecipeViewItem != null)
                    {
                        closureQuadContainerViewItem.ToggleThirdRecipeFavoriteCommand = new MvxAsyncCommand(async () =>
                        {
                            await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
                            {
                                closureQuadContainerViewItem.IsThirdRecipeFavorite = !closureQuadContainerViewItem.IsThirdRecipeFavorite;
                                await _recipeProcessService.UpdateRecipesFavoriteState(thirdRecipeViewItem.Recipe);
                                await TrackFavoriteSelectionEvent(closureQuadContainerViewItem.IsThirdRecipeFavorite);
                            });

                            Messenger.Publish(new UserUpdatedMessage(this, true));
                        });
                    }
                    closureQuadContainerViewItem.ThirdImageClickCommand = new MvxCommand(() => ItemClickCommand.Execute(recipeViewItem));
                }
                else if (closureQuadContainerViewItem.FourthRecipe == null)
                {
                    closureQuadContainerViewItem.FourthRecipe = recipeViewItem;
                    AbstractRecipeViewItem fourthRecipeViewItem = closureQuadContainerViewItem.FourthRecipe as AbstractRecipeViewItem;
                    if (fourthRecipeViewItem != null)
                    {
                        closureQuadContainerViewItem.ToggleFourthRecipeFavoriteCommand = new MvxAsyncCommand(async () =>
                        {
                            await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
                            {
                                closureQuadContainerViewItem.IsFourthRecipeFavorite = !closureQuadContainerViewItem.IsFourthRecipeFavorite;
                                await _recipeProcessService.UpdateRecipesFavoriteState(fourthRecipeViewItem.Recipe);
                                await TrackFavoriteSelectionEvent(closureQuadContainerViewItem.IsFourthRecipeFavorite);
                            });

                            Messenger.Publish(new UserUpdatedMessage(this, true));
                        });
                    }
                    closureQuadContainerViewItem.FourthImageClickCommand = new MvxCommand(() => ItemClickCommand.Execute(recipeViewItem));
                }

                bool shouldAddQuadContainerViewItem = index % 4 == 3;
                bool isLastItem = index == recipeViewItems.Count - 1;
                if (shouldAddQuadContainerViewItem || isLastItem)
                {
                    recipeSmallContainerViewItem.Items.Add(closureQuadContainerViewItem);

                    // Create a new RecipeSmallQuadContainerViewItem so we can apply changes without overwriting prior changes (last recipe container).
                    recipeSmallQuadContainerViewItemItem = new RecipeSmallQuadContainerViewItem();
                }
            }

            // The small container is always added as the section's only item, even when it holds
            // no quads.
            sectionedViewItemItems.Add(recipeSmallContainerViewItem);

            NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem> sectionedViewItem = new NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>();
            // The button title and command stay null unless the caller passes them.
            sectionedViewItem.Header = new TitleAndButtonHeaderViewItem() { HeaderTitle = headerTitle, ButtonTitle = buttonTitle, ButtonClickedCommand = buttonCommand  };
            sectionedViewItem.Items = sectionedViewItemItems;

            return sectionedViewItem;
        }

        /// <summary>
        /// Skips sections whose Items is null or empty and walks the rest in order, awaiting one
        /// query per recipe. Any exception stops the walk, leaves flags already updated as they
        /// are, and is only logged under the class name tag.
        /// </summary>
        private async Task RefreshFavoriteStatesForAllViewItems()
        {
            try
            {
                IEnumerable<NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>> notEmptySectionViewItems = _sectionedViewItems.Where(x => x.Items != null && x.Items.Count > 0);
                foreach (NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem> sectionViewItem in notEmptySectionViewItems)
                {
                    await RefreshFavoriteStatesForSectionViewItem(sectionViewItem);
                }
            }
            catch (Exception error)
            {
                Mvx.TaggedError(MvxTraceTag, "Failed to refresh favorite states for view items: " + error.Message);
            }
        }

        private async Task RefreshFavoriteStatesForSectionViewItem(NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem> sectionViewItem)
        {
            foreach (ViewItem containerViewItem in sectionViewItem.Items)
            {
                await RefreshFavoriteStatesForContainerViewItem(containerViewItem);
            }
        }

        /// <summary>
        /// Dispatches by container type. Any type other than the three containers built here is
        /// ignored.
        /// </summary>
        private async Task RefreshFavoriteStatesForContainerViewItem(ViewItem containerViewItem)
        {
            if (containerViewItem is PagerContainerViewItem<ViewItem> largePagerContainerViewItem)
            {
                await RefreshFavoriteStatesForPagerContainerViewItem(largePagerContainerViewItem);
            }
            else if (containerViewItem is RecipeLargeContainerViewItem<ViewItem> largeContainerViewItem)
            {
                await RefreshFavoriteStatesForRecipeLargeContainerViewItem(largeContainerViewItem);
            }
            else if (containerViewItem is RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem> quadContainerViewItem)
            {
                await RefreshFavoriteStatesForRecipeSmallContainerViewItem(quadContainerViewItem);
            }
        }

        /// <summary>
        /// Only non-interim large pager recipe items are re-queried. Product and video items are
        /// skipped.
        /// </summary>
        private async Task RefreshFavoriteStatesForPagerContainerViewItem(PagerContainerViewItem<ViewItem> largePagerContainerViewItem)
        {
            foreach (ViewItem item in largePagerContainerViewItem.Items)
            {
                if (item is RecipeLargePagerViewItem viewItem && !viewItem.IsInterim)
                {
                    viewItem.IsFavorite = await _recipeProcessService.IsRecipeFavorite(viewItem.RecipeId);
                }
            }
        }

        /// <summary>
        /// Only non-interim large recipe items are re-queried. Product and video items are skipped.
        /// </summary>
        private async Task RefreshFavoriteStatesForRecipeLargeContainerViewItem(RecipeLargeContainerViewItem<ViewItem> largeContainerViewItem)
        {
            foreach (ViewItem item in largeContainerViewItem.Items)
            {
                if (item is RecipeLargeViewItem viewItem && !viewItem.IsInterim)
                {
                    viewItem.IsFavorite = await _recipeProcessService.IsRecipeFavorite(viewItem.RecipeId);
                }
            }
        }

        /// <summary>
        /// A quad is refreshed only when its first slot holds a non-interim recipe. Each slot is
        /// then queried only when it is visible and holds a recipe, so product, video and empty
        /// slots are skipped.
        /// </summary>
        private async Task RefreshFavoriteStatesForRecipeSmallContainerViewItem(RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem> quadContainerViewItem)
        {
            foreach (RecipeSmallQuadContainerViewItem viewItem in quadContainerViewItem.Items)
            {
                if(viewItem.FirstRecipe is AbstractRecipeViewItem firstRecipeViewItem && !firstRecipeViewItem.IsInterim)
                {
                    if (viewItem.IsFirstRecipeVisible && viewItem.FirstRecipe is AbstractRecipeViewItem recipe)
                    {
                        viewItem.IsFirstRecipeFavorite = await _recipeProcessService.IsRecipeFavorite(recipe.RecipeId);
                    }
                    
                    if (viewItem.IsSecondRecipeVisible && viewItem.SecondRecipe is AbstractRecipeViewItem recipe2)
                    {
                        viewItem.IsSecondRecipeFavorite = await _recipeProcessService.IsRecipeFavorite(recipe2.RecipeId);
                    }
                    
                    if (viewItem.IsThirdRecipeVisible && viewItem.ThirdRecipe is AbstractRecipeViewItem recipe3)
                    {
                        viewItem.IsThirdRecipeFavorite = await _recipeProcessService.IsRecipeFavorite(recipe3.RecipeId);
                    }
                    
                    if (viewItem.IsFourthRecipeVisible && viewItem.FourthRecipe is AbstractRecipeViewItem recipe4)
                    {
                        viewItem.IsFourthRecipeFavorite = await _recipeProcessService.IsRecipeFavorite(recipe4.RecipeId);
                    }
                }
            }
        }

        /// <summary>
        /// Only a message with IsLoggedIn set matters. It resets the last-seen login state, so if
        /// the user is logged in at the next appearance a change is detected and the screen
        /// reloads.
        /// </summary>
        private void OnUserUpdatedMessage(UserUpdatedMessage message)
        {
            if (message.IsLoggedIn)
            {
                _wasLoggedInOnLastAppearance = false;
            }
        }

        /// <summary>
        /// Subclasses return the placeholder layout, and its Content decides which placeholder
        /// sections appear.
        /// </summary>
        protected abstract ScreenWithItemLists CreateInterimScreen();
        /// <summary>
        /// Subclasses load the real screen. A DeviceOfflineException or InvalidCredentialsException
        /// thrown from here selects the special handling in UpdateScreenInternal.
        /// </summary>
        protected abstract Task<ScreenWithItemLists> ProvideUpdatedScreen();
    }
}
