/*
 * Coordinates the app's root tab screen. Start refreshes configuration, shows the Today view (on
 * Android all four tab view models are prefetched), marks deep links as ready, and may show the
 * What's New popup. Each time the view appears, it starts an update check, subscribes to search
 * messages, and runs any navigation request passed to Init once. Both search bars exchange their
 * text with other view models through the messenger; their visibility is computed from the
 * selected tab, connectivity, focus and whether a back-navigatable view is showing. Tab and search
 * state are saved to and restored from the bundle.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.Threading.Tasks;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class BBRootViewModel : BBViewModel
    {
        /// <summary>
        /// A navigation request handed to Init. The parameterless constructor leaves ShouldNavigate
        /// false, so nothing happens. The other constructor sets it true, and OnViewModelWillAppear
        /// acts on it once.
        /// </summary>
        public class Input
        {
            public enum NextNavigationDestination
            {
                UnlockedRecipe
            }

            public Input()
            {
                ShouldNavigate = false;
            }

            /// <summary>
            /// Both key arguments are passed unchanged to UnlockedRecipeViewModel.Input and may
            /// stay null.
            /// </summary>
            public Input(NextNavigationDestination nextDestination, string unlockedRecipeDataContainerKey = null, string unlockRecipeUlKeyDataContainerKey = null)
            {
                NextDestination = nextDestination;
                UnlockedRecipeDataContainerKey = unlockedRecipeDataContainerKey;
                UnlockRecipeUlKeyDataContainerKey = unlockRecipeUlKeyDataContainerKey;

                ShouldNavigate = true;
            }

            public NextNavigationDestination NextDestination { get; set; }
            public string UnlockedRecipeDataContainerKey { get; set; }
            public string UnlockRecipeUlKeyDataContainerKey { get; private set; }
            public bool ShouldNavigate { get; set; }
        }

        /// <summary>
        /// Tag for the Mvx.TaggedError entry written when the forced-update check throws.
        /// </summary>
        private string MvxTraceTag
        {
            get { return "BBRootViewModel";  }
        }

        /// <summary>
        /// Raised with EventArgs.Empty for each RecipeSearchRecentlySearchedTermClickedMessage
        /// received while the recipe search subscriptions are active, that is between appear and
        /// disappear.
        /// </summary>
        public event EventHandler RecentlySearchedTermClickedEvent;

        #region Member Variables

        /// <summary>
        /// Tab indices compared against SelectedTab by the visibility properties; TabToday is also
        /// the fallback when restoring from a bundle.
        /// </summary>
        private const int TabToday = 0;
        private const int TabRecipeSearch = 1;
        private const int TabCookbook = 2;
        private const int TabProfile = 3;

        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly IDeepLinkProcessService _deepLinkProcessService;
        private readonly IAppVersionProcessService _appVersionProcessService;
        private readonly IAppStoreService _appStoreService;
        private readonly INMAlertService _alertService;
        private readonly IWhatsNewService _whatsNewService;
        private readonly IConfigurationService _configurationService;

        /// <summary>
        /// A null token means "not subscribed". The subscribe methods check for null so repeated
        /// appear calls never subscribe twice, and the unsubscribe methods reset the token to null.
        /// MvvmCross messenger subscriptions are weak by default, so these fields also keep the
        /// subscriptions alive.
        /// </summary>
        private MvxSubscriptionToken _recipeSearchInputToken;
        private MvxSubscriptionToken _recipeSearchViewStateToken;
        /// <summary>
        /// Subscribed once in Start and left active across appear and disappear, unlike the other
        /// four tokens.
        /// </summary>
        private MvxSubscriptionToken _backNavigatableViewModelIsVisibleToken;
        private MvxSubscriptionToken _recentlySearchedTermClickedToken;
        private MvxSubscriptionToken _cookbookRecipeSearchStartedToken;

        /// <summary>
        /// Pending navigation request; cleared after it has been acted on.
        /// </summary>
        private Input _input;
        private int _selectedTab;
        private bool _backNavigatableViewModelIsVisible;
        private string _recipeSearchViewInput;
        private RecipeSearchViewState _recipeSearchViewState;

        private bool _isCookbookRecipeSearchFocused;
        private string _cookbookRecipeSearchViewInput;

        #endregion Member Variables


        #region BBRootViewModel Implementation

        public BBRootViewModel(INMDeviceInfoService deviceInfoService,
                               IDeepLinkProcessService deepLinkProcessService,
                               IAppVersionProcessService appVersionProcessService,
                               IAppStoreService appStoreService,
                               INMAlertService alertService,
                               IWhatsNewService whatsNewService,
                               IConfigurationService configurationService)
        {
            _deviceInfoService = deviceInfoService;
            _deepLinkProcessService = deepLinkProcessService;
            _appVersionProcessService = appVersionProcessService;
            _appStoreService = appStoreService;
            _alertService = alertService;
            _whatsNewService = whatsNewService;
            _configurationService = configurationService;
        }

        #endregion BBRootViewModel Implementation


        #region ViewModel Lifecycle

        /// <summary>
        /// The configuration update is awaited before any view model is shown. On platforms other
        /// than iOS and Android, no tab view model is shown here.
        /// </summary>
        public override async void Start()
        {
            base.Start();

            await _configurationService.UpdateSoaInfoAccordingToConfiguration();

            if (_deviceInfoService.Platform == NMPlatform.iOS)
            {
                ShowViewModel<TodayViewModel>();
            }
            else if (_deviceInfoService.Platform == NMPlatform.Android)
            {
                // Prefetch the first couple views
                ShowViewModel<TodayViewModel>();
                ShowViewModel<RecipeSearchViewModel>();
                ShowViewModel<CookbookViewModel>();
                ShowViewModel<ProfileViewModel>();
            }

            // The setter has no equality check, so this always publishes a
            // CookbookRecipeSearchInputMessage with empty text and raises the cookbook visibility
            // notifications.
            CookbookRecipeSearchViewInput = string.Empty;

            // Deep links are accepted only after the initial tab views have been requested.
            _deepLinkProcessService.UIState = DeepLinkUIState.ReadyForDeepLinks;

            if (_whatsNewService.ShouldShowWhatsNewPopup())
            {
                // This call is not awaited. On Android, Start goes on to the subscription while
                // the popup waits 400 ms.
                DisplayWhatsNewPopupAccordingToPlatform();
            }

            // Subscription Initialization
            if (_backNavigatableViewModelIsVisibleToken == null)
            {
                // The null check stops a repeated Start from adding a second handler.
                _backNavigatableViewModelIsVisibleToken = Messenger.Subscribe<BackNavigatableViewModelIsVisibleMessage>(HandleBackNavigatableViewModelIsVisibleMessage);
            }
        }

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();

            // Not awaited: the version check and any alert run in the background while the
            // subscriptions and the pending navigation below proceed.
            ForceAppUpdateIfNecessary();

            SubscribeToRecipeSearchMessages();
            SubscribeToCookbookMessages();

            // Runs only when Init supplied a request with ShouldNavigate set. Clearing _input
            // afterwards keeps a later appear from opening the unlocked recipe again. A request
            // with ShouldNavigate false is left in place and ignored.
            if (_input != null && _input.ShouldNavigate)
            {
                if (_input.NextDestination == Input.NextNavigationDestination.UnlockedRecipe)
                {
                    var unlockedRecipeViewModelInput = new UnlockedRecipeViewModel.Input(_input.UnlockedRecipeDataContainerKey, _input.UnlockRecipeUlKeyDataContainerKey);
                    ShowViewModel<UnlockedRecipeViewModel>(unlockedRecipeViewModelInput);
                }

                _input = null;
            }
        }

        /// <summary>
        /// Only stores the request; it takes effect at the next OnViewModelWillAppear.
        /// </summary>
        public void Init(Input input)
        {
            _input = input;
        }

        /// <summary>
        /// Only the recipe search and cookbook subscriptions are dropped here; the back-navigatable
        /// subscription from Start stays active.
        /// </summary>
        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();
            UnsubscribeFromCookbookMessages();
            UnsubscribeFromRecipeSearchMessages();
        }

        /// <summary>
        /// These keys must match those read in ReloadFromBundle.
        /// </summary>
        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);

            bundle.SaveData("SelectedTab", SelectedTab);
            bundle.SaveData("CookbookRecipeSearchViewInput", CookbookRecipeSearchViewInput);
            bundle.SaveData("IsCookbookRecipeSearchFocused", IsCookbookRecipeSearchFocused);
            bundle.SaveData("RecipeSearchViewInput", RecipeSearchViewInput);
            bundle.SaveData("RecipeSearchViewState", RecipeSearchViewState);
        }

        /// <summary>
        /// Missing values fall back to the Today tab, null inputs, RecipeSearchViewState.Default
        /// and no focus. Restoring the inputs goes through their setters: the recipe input
        /// publishes only if it changed, and the cookbook input always publishes.
        /// </summary>
        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);

            if (state != null)
            {
                SelectedTab = state.GetIntData("SelectedTab", TabToday);
                RecipeSearchViewInput = state.GetStringData("RecipeSearchViewInput", null);
                RecipeSearchViewState = state.GetEnumData("RecipeSearchViewState", RecipeSearchViewState.Default);
                IsCookbookRecipeSearchFocused = state.GetBoolData("IsCookbookRecipeSearchFocused", false);
                CookbookRecipeSearchViewInput = state.GetStringData("CookbookRecipeSearchViewInput", null);
            }
        }

        #endregion ViewModel Lifecycle


        #region Properties

        #region GUI

        /// <summary>
        /// The getter is private, so bindings can only write the tab index. The setter has no
        /// equality check and re-raises both search-bar visibility flags, because each depends on
        /// the tab.
        /// </summary>
        public int SelectedTab
        {
            private get { return _selectedTab; }
            set
            {
                _selectedTab = value;
                RaisePropertyChanged<bool>(() => IsCookbookRecipeSearchVisible);
                RaisePropertyChanged<bool>(() => IsRecipeSearchVisible);
            }
        }

        /// <summary>
        /// Set from BackNavigatableViewModelIsVisibleMessage. Among the visibility flags, only the
        /// recipe search bar depends on it.
        /// </summary>
        public bool BackNavigatableViewModelIsVisible
        {
            get { return _backNavigatableViewModelIsVisible; }
            set
            {
                _backNavigatableViewModelIsVisible = value;
                RaisePropertyChanged("BackNavigatableViewModelIsVisible");
                RaisePropertyChanged<bool>(() => IsRecipeSearchVisible);
            }
        }

        #endregion GUI


        #region RecipeSearch

        /// <summary>
        /// Example: tab 1, internet available and no back-navigatable view gives true. If any one
        /// of these fails, for instance the connection drops, the result is false.
        /// OnInternetAvailabilityChanged re-raises it.
        /// </summary>
        public bool IsRecipeSearchVisible
        {
            get { return SelectedTab == TabRecipeSearch && IsInternetConnectionAvailable && !BackNavigatableViewModelIsVisible; }
        }
        public string RecipeSearchInputHint { get { return NMResources.GetString("RecipeSearchInputHint"); } }

        public string RecipeSearchViewInput
        {
            get { return _recipeSearchViewInput; }
            set
            {
                // The equality check stops the same text from being published again when it comes
                // back through the messenger.
                if (_recipeSearchViewInput != value)
                {
                    _recipeSearchViewInput = value;
                    RaisePropertyChanged("RecipeSearchViewInput");
                    RaisePropertyChanged<bool>(() => HasEnteredRecipeSearchViewInput);

                    // Sent with this view model as sender, so HandleRecipeSearchInputMessage
                    // ignores the copy it receives itself.
                    Messenger.Publish(new RecipeSearchInputMessage(this, _recipeSearchViewInput));
                }
            }
        }

        /// <summary>
        /// False for both null and the empty string.
        /// </summary>
        public bool HasEnteredRecipeSearchViewInput { get { return !string.IsNullOrEmpty(RecipeSearchViewInput); } }

        /// <summary>
        /// The private setter means it changes only through bundle restore or a
        /// RecipeSearchViewStateMessage.
        /// </summary>
        public RecipeSearchViewState RecipeSearchViewState
        {
            get { return _recipeSearchViewState; }
            private set
            {
                _recipeSearchViewState = value;
                RaisePropertyChanged("RecipeSearchViewState");
            }
        }

        #endregion RecipeSearch


        #region CookbookSearch

        /// <summary>
        /// Example: tab 2 with an unfocused bar and empty text gives false. Focusing the bar or
        /// typing any text makes it true. Any other tab gives false.
        /// </summary>
        public bool IsCookbookRecipeSearchVisible
        {
            get { return SelectedTab == TabCookbook && (IsCookbookRecipeSearchFocused || HasEnteredCookbookRecipeSearchViewInput); }
        }

        public string CookbookRecipeSearchInputHint { get { return NMResources.GetString("CookbookRecipeSearchInputHint"); } }

        public bool IsCookbookRecipeSearchFocused
        {
            get { return _isCookbookRecipeSearchFocused; }
            set
            {
                _isCookbookRecipeSearchFocused = value;
                RaisePropertyChanged("IsCookbookRecipeSearchFocused");
                RaisePropertyChanged<bool>(() => IsCookbookRecipeSearchVisible);
            }
        }

        /// <summary>
        /// Unlike RecipeSearchViewInput, every assignment raises three notifications and publishes,
        /// even when the value is unchanged.
        /// </summary>
        public string CookbookRecipeSearchViewInput
        {
            get { return _cookbookRecipeSearchViewInput; }
            set
            {
                _cookbookRecipeSearchViewInput = value;
                RaisePropertyChanged("CookbookRecipeSearchViewInput");
                RaisePropertyChanged<bool>(() => HasEnteredCookbookRecipeSearchViewInput);
                RaisePropertyChanged<bool>(() => IsCookbookRecipeSearchVisible);

                Messenger.Publish(new CookbookRecipeSearchInputMessage(this, _cookbookRecipeSearchViewInput));
            }
        }

        public bool HasEnteredCookbookRecipeSearchViewInput { get { return !string.IsNullOrEmpty(CookbookRecipeSearchViewInput); } }

        #endregion CookbookSearch

        #region Commands

        #region RecipeSearch

        /// <summary>
        /// Each read of the property creates a new MvxCommand. The command only publishes a message
        /// and changes no state here.
        /// </summary>
        public IMvxCommand RecipeSearchByTextCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Messenger.Publish(new RecipeSearchByTextCommandMessage(this));
                });
            }
        }

        public IMvxCommand RecipeSearchAddRecentylSearchedTermCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Messenger.Publish(new RecipeSearchAddRecentlySearchedTermCommandMessage(this));
                });
            }
        }

        /// <summary>
        /// The reset message goes out first. Clearing the input then publishes a
        /// RecipeSearchInputMessage with empty text, unless the input was already the empty string.
        /// </summary>
        public IMvxCommand RecipeSearchResetViewStateCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Messenger.Publish(new RecipeSearchResetViewStateCommandMessage(this));
                    RecipeSearchViewInput = string.Empty;
                });
            }
        }

        #endregion RecipeSearch

        /// <summary>
        /// Each tab command shows its view model first and then sets SelectedTab, which updates the
        /// visibility of both search bars.
        /// </summary>
        public IMvxCommand ShowTodayViewModelCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowViewModel<TodayViewModel>();
                    SelectedTab = TabToday;
                });
            }
        }

        public IMvxCommand ShowRecipeSearchViewModelCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowViewModel<RecipeSearchViewModel>();
                    SelectedTab = TabRecipeSearch;
                });
            }
        }

        public IMvxCommand ShowCookbookViewModelCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowViewModel<CookbookViewModel>();
                    SelectedTab = TabCookbook;
                });
            }
        }

        public IMvxCommand ShowProfileViewModelCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowViewModel<ProfileViewModel>();
                    SelectedTab = TabProfile;
                });
            }
        }



        #endregion Commands

        #endregion Properties

        protected override async Task OnInternetAvailabilityChanged(bool isInternetAvailable)
        {
            await base.OnInternetAvailabilityChanged(isInternetAvailable);

            // Connectivity feeds only IsRecipeSearchVisible, so that is the only notification
            // raised.
            RaisePropertyChanged<bool>(() => IsRecipeSearchVisible);
        }

        private async Task DisplayWhatsNewPopupAccordingToPlatform()
        {
            // We add delay on Android, as a workaround to present the whats new popup correctly 
            // on Android 4.x devices. Otherwise, the popup is displayed too early which leads to 
            // its content (order number list) not being displayed.
            //
            if (_deviceInfoService.Platform == NMPlatform.Android)
            {
                await Task.Delay(400);
                
                DisplayWhatsNewPopup();
            }
            else
            {
                DisplayWhatsNewPopup();
            }
        }

        /// <summary>
        /// The popup is recorded as shown as soon as the view is requested, not when the user
        /// closes it.
        /// </summary>
        private void DisplayWhatsNewPopup()
        {
            ShowViewModel<WhatsNewViewModel>();
            _whatsNewService.SetWhatsNewPopupShown(true);
        }

        /// <summary>
        /// Any exception from the check, the alert or the store call is caught and logged with
        /// MvxTraceTag, so callers never see a failure. The store page opens only after the awaited
        /// alert task completes.
        /// </summary>
        private async Task ForceAppUpdateIfNecessary()
        {
            try
            {
                if (await _appVersionProcessService.IsApplicationUpdateRequired())
                {
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("ForceUpdateAlertTitle"),
                                                           NMResources.GetString("ForceUpdateAlertMessage"),
                                                           NMResources.GetString("ForceUpdateAlertButton"));

                    _appStoreService.ShowCyvaVioAppInAppStore();
                }
            }
            catch (Exception appVersionCheckException)
            {
                Mvx.TaggedError(MvxTraceTag, "An error occurred on forcing an app update if necessary: " + appVersionCheckException.Message);
            }
        }

        private void SubscribeToRecipeSearchMessages()
        {
            if (_recipeSearchInputToken == null)
            {
                _recipeSearchInputToken = Messenger.Subscribe<RecipeSearchInputMessage>(HandleRecipeSearchInputMessage);
            }

            if (_recipeSearchViewStateToken == null)
            {
                _recipeSearchViewStateToken = Messenger.Subscribe<RecipeSearchViewStateMessage>(HandleRecipeSearchViewStateMessage);
            }

            if (_recentlySearchedTermClickedToken == null)
            {
                _recentlySearchedTermClickedToken = Messenger.Subscribe<RecipeSearchRecentlySearchedTermClickedMessage>(HandleRecentlySearchedTermClickedMessage);
            }
        }

        private void UnsubscribeFromRecipeSearchMessages()
        {
            if (_recipeSearchInputToken != null)
            {
                Messenger.Unsubscribe<RecipeSearchInputMessage>(_recipeSearchInputToken);
                _recipeSearchInputToken = null;
            }

            if (_recipeSearchViewStateToken != null)
            {
                Messenger.Unsubscribe<RecipeSearchViewStateMessage>(_recipeSearchViewStateToken);
                _recipeSearchViewStateToken = null;
            }

            if (_recentlySearchedTermClickedToken != null)
            {
                Messenger.Unsubscribe<RecipeSearchRecentlySearchedTermClickedMessage>(_recentlySearchedTermClickedToken);
                _recentlySearchedTermClickedToken = null;
            }
        }

        private void HandleRecipeSearchInputMessage(RecipeSearchInputMessage message)
        {
            // The check matches any BBRootViewModel instance as sender. Together with the equality
            // check in the setter, this keeps text from bouncing back and forth between
            // publishers.
            if (message.Sender is BBRootViewModel)
            {
                return;
            }

            RecipeSearchViewInput = message.RecipeSearchInput;
        }

        private void HandleRecipeSearchViewStateMessage(RecipeSearchViewStateMessage message)
        {
            RecipeSearchViewState = message.ViewState;
        }

        private void HandleBackNavigatableViewModelIsVisibleMessage(BackNavigatableViewModelIsVisibleMessage message)
        {
            BackNavigatableViewModelIsVisible = message.IsVisible;
        }

        private void HandleRecentlySearchedTermClickedMessage(RecipeSearchRecentlySearchedTermClickedMessage message)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            var recentlySearchedTermClickedEvent = RecentlySearchedTermClickedEvent;
            if (recentlySearchedTermClickedEvent != null)
            {
                recentlySearchedTermClickedEvent(this, EventArgs.Empty);
            }
        }

        private void SubscribeToCookbookMessages()
        {
            if (_cookbookRecipeSearchStartedToken == null)
            {
                _cookbookRecipeSearchStartedToken = Messenger.Subscribe<CookbookRecipeSearchStartedMessage>(HandleCookbookRecipeSearchStartedMessage);
            }
        }

        private void UnsubscribeFromCookbookMessages()
        {
            if (_cookbookRecipeSearchStartedToken != null)
            {
                Messenger.Unsubscribe<CookbookRecipeSearchStartedMessage>(_cookbookRecipeSearchStartedToken);
                _cookbookRecipeSearchStartedToken = null;
            }
        }

        /// <summary>
        /// Only ever sets focus to true. Focus goes back to false through a binding or a bundle
        /// restore.
        /// </summary>
        private void HandleCookbookRecipeSearchStartedMessage(CookbookRecipeSearchStartedMessage message)
        {
            IsCookbookRecipeSearchFocused = true;
        }
    }
}
