/*
 * Builds the profile screen as three list sections of items and keeps them up to date. Each time
 * the view is about to appear, it subscribes to the login-closed message and reads whether the
 * subscription is gluten-free only. It then gathers the login state, username, selected language
 * and subscription type, fills the language and recipe-type pickers, and assigns a new ViewItems
 * list that the view binds to. Each item carries a command that either navigates to another view
 * model or handles a picker choice, saving it on Android and opening a dedicated screen on iOS. A
 * closed login view triggers a full rebuild, and disappearing drops the subscription.
 */
using QuasaDex.Core.Core;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;
using QuasaDex.Security.Core;

using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public class ProfileViewModel : TrackingViewModel
    {
        #region Declarations

        private readonly INMAlertService _alertService;
        private readonly IImageResourcesService _imageResourcesService;
        private readonly ILanguageProcessService _languageProcessService;
        private readonly IWebViewUrlProcessService _webViewUrlProcessService;
        /// <summary>
        /// The platform read from this service decides which navigation branch the login, cookbook,
        /// language and recipe-type commands take.
        /// </summary>
        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly ISubscriptionProcessService _subscriptionProcessService;
        /// <summary>
        /// Only the digital cookbook command uses this service, to test and open its URL.
        /// </summary>
        private readonly IUrlHelperService _urlHelperService;

        /// <summary>
        /// Token to unsubscribe from login view closed message
        /// </summary>
        private MvxSubscriptionToken _loginViewClosedMessageToken;

        /// <summary>
        /// Set by OnViewModelWillAppearAsync before CreateViewItems runs, and read only when the
        /// recipe-type item picks its title. HandleLoginViewClosedMessage rebuilds without
        /// re-reading it, so the value from the last appearance stays in use.
        /// </summary>
        private bool _isGlutenFreeOnly;

        #endregion Declarations

        #region Constructors

        /// <summary>
        /// Stores the injected services and starts the three lists empty. LanguageNames and
        /// RecipeTypeSelectionOptions project these lists with Select, so they have something to
        /// enumerate before the first asynchronous build finishes.
        /// </summary>
        public ProfileViewModel(INMAlertService alertService, IImageResourcesService imageResourcesService, ILanguageProcessService languageProcessService, IWebViewUrlProcessService webViewUrlProcessService, INMDeviceInfoService deviceInfoService, IAuthenticationProcessService authenticationProcessService, ISubscriptionProcessService subscriptionProcessService, IUrlHelperService urlHelperService)
        {
            _alertService = alertService;
            _imageResourcesService = imageResourcesService;
            _languageProcessService = languageProcessService;
            _webViewUrlProcessService = webViewUrlProcessService;
            _deviceInfoService = deviceInfoService;
            _authenticationProcessService = authenticationProcessService;
            _subscriptionProcessService = subscriptionProcessService;

            _viewItems = new List<NMListSectionViewItem<ProfileViewItem>>();
            _languageViewItems = new List<LanguageViewItem>();
            _recipeTypeSelectionViewItems = new List<ProfileRecipeTypeSelectionViewItem>();
            _urlHelperService = urlHelperService;
        }

        #endregion Constructors

        #region ViewModel Lifecycle

        /// <summary>
        /// Subscribes first and then starts the asynchronous load; the returned task is not
        /// awaited, so this method returns while the items are still being built.
        /// </summary>
        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();

            // SubscribeToMessages checks the stored token, so repeated appearances do not add a
            // second subscription.
            SubscribeToMessages();
            OnViewModelWillAppearAsync();
        }

        private async Task OnViewModelWillAppearAsync()
        {
            // This has to finish before CreateViewItems, because building the recipe-type item
            // reads _isGlutenFreeOnly to choose its title.
            _isGlutenFreeOnly = await _subscriptionProcessService.IsGlutenFreeOnlySubscription();

            CreateViewItems();
        }

        public override void OnViewModelWillDisappear()
        {
            // Once unsubscribed, a LoginViewClosedMessage sent while this view is hidden no longer
            // rebuilds the items.
            UnsubscribeFromMessages();

            base.OnViewModelWillDisappear();
        }

        #endregion ViewModel Lifecycle

        #region Public Properties

        /// <summary>
        /// The title is looked up in the resources on every read, so it follows the currently
        /// loaded language strings.
        /// </summary>
        public override string Title => NMResources.GetString("ProfileTitle");

        private IList<NMListSectionViewItem<ProfileViewItem>> _viewItems;

        /// <summary>
        /// Assigning a new list raises the change for the property as a whole; the sections are
        /// always rebuilt by assigning a fresh list, never by editing the existing one.
        /// </summary>
        public IList<NMListSectionViewItem<ProfileViewItem>> ViewItems
        {
            get { return _viewItems; }
            set
            {
                _viewItems = value;
                RaisePropertyChanged(nameof(ViewItems));
            }
        }

        private IList<LanguageViewItem> _languageViewItems;

        /// <summary>
        /// Raises a change for LanguageNames as well, because that list is computed from this one
        /// on each read and is not stored.
        /// </summary>
        public IList<LanguageViewItem> LanguageViewItems
        {
            get { return _languageViewItems; }
            set
            {
                _languageViewItems = value;
                RaisePropertyChanged(nameof(LanguageViewItems));
                RaisePropertyChanged(() => LanguageNames);
            }
        }

        /// <summary>
        /// Builds a fresh list on each read in the same order as LanguageViewItems, so an index
        /// into one is an index into the other. Example: languages [A, B, C] with B current give
        /// three names and SelectedLanguageNameIndex 1.
        /// </summary>
        public IList<string> LanguageNames => LanguageViewItems.Select(i => i.LanguageDisplayString).ToList();

        private int _selectedLanguageNameIndex;

        /// <summary>
        /// This index points into LanguageNames and LanguageViewItems. PrepareLanguages sets it to
        /// the current language, and SaveSelectedLanguageIfNecessary sets it to the picked or
        /// restored entry.
        /// </summary>
        public int SelectedLanguageNameIndex
        {
            get { return _selectedLanguageNameIndex; }
            set
            {
                _selectedLanguageNameIndex = value;
                RaisePropertyChanged(nameof(SelectedLanguageNameIndex));
            }
        }

        private IList<ProfileRecipeTypeSelectionViewItem> _recipeTypeSelectionViewItems;

        /// <summary>
        /// Raises a change for RecipeTypeSelectionOptions as well, because that list is derived
        /// from this one.
        /// </summary>
        public IList<ProfileRecipeTypeSelectionViewItem> RecipeTypeSelectionViewItems
        {
            get { return _recipeTypeSelectionViewItems; }
            set
            {
                _recipeTypeSelectionViewItems = value;
                RaisePropertyChanged(nameof(RecipeTypeSelectionViewItems));
                RaisePropertyChanged(() => RecipeTypeSelectionOptions);
            }
        }

        /// <summary>
        /// The order follows PrepareRecipeTypeSelection: index 0 is the gluten-free option and
        /// index 1 is the "all" option, matching SelectedRecipeTypeOptionIndex.
        /// </summary>
        public IList<string> RecipeTypeSelectionOptions => RecipeTypeSelectionViewItems.Select(i => i.DisplayName).ToList();

        /// <summary>
        /// Keeps the recipe-type item placed in the second section, so
        /// SaveSelectedRecipeTypeOptionIfNecessary can change its subtitle in place without
        /// rebuilding the sections. It stays null until CreateRecipeTypeSelectionViewItem has run.
        /// </summary>
        private ProfileViewItem RecipeTypeSelectionViewItem { get; set; }

        private int _selectedRecipeTypeOptionIndex;

        /// <summary>
        /// Index into RecipeTypeSelectionOptions: 0 for gluten-free and 1 for all recipes.
        /// </summary>
        public int SelectedRecipeTypeOptionIndex
        {
            get { return _selectedRecipeTypeOptionIndex; }
            set
            {
                _selectedRecipeTypeOptionIndex = value;
                RaisePropertyChanged(nameof(SelectedRecipeTypeOptionIndex));
            }
        }

        #endregion Public Properties

        #region Private Helpers

        /// <summary>
        /// Awaits the four service reads, then fills both pickers, and only then builds the
        /// sections. CreateRecipeTypeSelectionViewItem looks up the flagged entry in
        /// RecipeTypeSelectionViewItems, so that list has to be refreshed first. Assigning
        /// ViewItems last replaces all three sections in one change.
        /// </summary>
        private async Task CreateViewItems()
        {
            bool isUserLoggedIn = await _authenticationProcessService.IsUserLoggedIn();
            string username = await _authenticationProcessService.GetUsername();
            Language selectedLanguage = await _languageProcessService.GetSelectedLanguage();
            SubscriptionType subscriptionType = await _subscriptionProcessService.GetSubscriptionType();

            await PrepareLanguages();
            await PrepareRecipeTypeSelection();

            ViewItems = new List<NMListSectionViewItem<ProfileViewItem>>
            {
                CreateFirstSectionViewItem(isUserLoggedIn, username),
                CreateSecondSectionViewItem(selectedLanguage, subscriptionType),
                CreateThirdSectionViewItem()
            };
        }

        /// <summary>
        /// Wraps each language in a view item and records the index of the one flagged
        /// IsCurrentlySelectedLanguage. If several are flagged the last one wins; if none is,
        /// SelectedLanguageNameIndex keeps its previous value (0 at first). The index notification
        /// fires before the new list is assigned.
        /// </summary>
        private async Task PrepareLanguages()
        {
            IList<Language> languages = await _languageProcessService.GetLanguages();

            List<LanguageViewItem> languageViewItems = new List<LanguageViewItem>();
            for (int i = 0; i < languages.Count; i++)
            {
                LanguageViewItem languageViewItem = new LanguageViewItem(languages[i]);
                if (languages[i].IsCurrentlySelectedLanguage)
                {
                    SelectedLanguageNameIndex = i;
                }
                languageViewItems.Add(languageViewItem);
            }

            LanguageViewItems = languageViewItems;
        }

        /// <summary>
        /// Reads the stored choice and creates the two options with opposite third arguments, the
        /// stored choice going to the "all" option. A stored true therefore gives index 1 (all
        /// recipes), and false gives index 0 (gluten-free).
        /// </summary>
        private async Task PrepareRecipeTypeSelection()
        {
            bool shouldShowAllRecipesWithGlutenFreeSubscription = await _subscriptionProcessService.ShouldShowAllRecipesWithGlutenFreeSubscription();
            ProfileRecipeTypeSelectionViewItem glutenFreeRecipeTypeSelection = new ProfileRecipeTypeSelectionViewItem(RecipeType.GlutenFree, "ProfileRecipeTypeSelectionGlutenfree", !shouldShowAllRecipesWithGlutenFreeSubscription);
            ProfileRecipeTypeSelectionViewItem allRecipeTypeSelection = new ProfileRecipeTypeSelectionViewItem(RecipeType.Any, "ProfileRecipeTypeSelectionAll", shouldShowAllRecipesWithGlutenFreeSubscription);

            RecipeTypeSelectionViewItems = new List<ProfileRecipeTypeSelectionViewItem>
            {
                glutenFreeRecipeTypeSelection,
                allRecipeTypeSelection
            };

            SelectedRecipeTypeOptionIndex = shouldShowAllRecipesWithGlutenFreeSubscription ? 1 : 0;
        }

        /// <summary>
        /// The login item is always present; the digital cookbook item is added after it only when
        /// the user is logged in.
        /// </summary>
        private NMListSectionViewItem<ProfileViewItem> CreateFirstSectionViewItem(bool isUserLoggedIn, string username)
        {
            NMListSectionViewItem<ProfileViewItem> firstSectionViewItem = new NMListSectionViewItem<ProfileViewItem>
            {
                Items = new List<ProfileViewItem>()
            };
            firstSectionViewItem.Items.Add(CreateLoginViewItem(isUserLoggedIn, username));
            if (isUserLoggedIn)
            {
                firstSectionViewItem.Items.Add(CreateDigitalCookBookViewItem());
            }
            return firstSectionViewItem;
        }

        /// <summary>
        /// Notifications and language are always listed; the recipe-type item is added only when
        /// the subscription type is Glutenfree.
        /// </summary>
        private NMListSectionViewItem<ProfileViewItem> CreateSecondSectionViewItem(Language selectedLanguage, SubscriptionType subscriptionType)
        {
            NMListSectionViewItem<ProfileViewItem> secondSectionViewItem = new NMListSectionViewItem<ProfileViewItem>
            {
                Items = new List<ProfileViewItem>()
            };
            secondSectionViewItem.Items.Add(CreateNotificationViewItem());
            secondSectionViewItem.Items.Add(CreateLanguagesViewItem(selectedLanguage));
            if (subscriptionType == SubscriptionType.Glutenfree)
            {
                secondSectionViewItem.Items.Add(CreateRecipeTypeSelectionViewItem());
            }
            return secondSectionViewItem;
        }

        /// <summary>
        /// Four fixed information items in this order: help, privacy, legal, imprint.
        /// </summary>
        private NMListSectionViewItem<ProfileViewItem> CreateThirdSectionViewItem()
        {
            NMListSectionViewItem<ProfileViewItem> thirdSectionViewItem = new NMListSectionViewItem<ProfileViewItem>
            {
                Items = new List<ProfileViewItem>()
            };
            thirdSectionViewItem.Items.Add(CreateHelpViewItem());
            thirdSectionViewItem.Items.Add(CreatePrivacyViewItem());
            thirdSectionViewItem.Items.Add(CreateLegalViewItem());
            thirdSectionViewItem.Items.Add(CreateImprintViewItem());
            return thirdSectionViewItem;
        }

        /// <summary>
        /// The subtitle shows the username only when logged in, otherwise an empty string. The
        /// command captures isUserLoggedIn at build time, so only a rebuild changes its branch. On
        /// iOS, a logged-in user goes to UserProfileViewModel and a logged-out user to
        /// LoginViewModel. Every other platform always goes to LoginHostingViewModel, whatever the
        /// login state.
        /// </summary>
        private ProfileViewItem CreateLoginViewItem(bool isUserLoggedIn, string username)
        {
            return new ProfileViewItem(NMResources.GetString("ProfileLoginItemTitle"), isUserLoggedIn ? username : string.Empty, _imageResourcesService.ProfileLoginItem, new MvxAsyncCommand(async () =>
            {
                if (_deviceInfoService.Platform == NMPlatform.iOS)
                {
                    if (isUserLoggedIn)
                    {
                        // The subscription type is read again when the item is tapped, not taken
                        // from the build step.
                        SubscriptionType subscriptionType = await _subscriptionProcessService.GetSubscriptionType();

                        UserProfileViewModel.Input viewInput = new UserProfileViewModel.Input(false, subscriptionType);
                        ShowViewModel<UserProfileViewModel>(viewInput);
                    }
                    else
                    {
                        ShowViewModel<LoginViewModel>(new LoginViewModel.Input(false, false, true));
                    }
                }
                else
                {
                    ShowViewModel<LoginHostingViewModel>(new LoginHostingViewModel.Input(false, false, true));
                }
            }), NavigationType.Default);
        }

        /// <summary>
        /// The URL is fetched on every tap. If the URL helper reports it can be opened, it goes to
        /// OpenUrl; otherwise it is shown in WebViewViewModel under the same title as the item.
        /// </summary>
        private ProfileViewItem CreateDigitalCookBookViewItem()
        {
            return new ProfileViewItem(NMResources.GetString("ProfileDigitalCookBookItemTitle"), string.Empty, _imageResourcesService.ProfileMyCyvavioCookbooksItem, new MvxAsyncCommand(async () =>
            {
                string digitalCookBookUrl = await _webViewUrlProcessService.GetUrlForDigitalCookBook();

                // The flag is true only on iOS. It is passed to OpenUrl as it is.
                bool openInternally = _deviceInfoService.Platform == NMPlatform.iOS;
                bool canOpenDigitalCookBookUrl = _urlHelperService.CanOpenUrl(digitalCookBookUrl);
                if (canOpenDigitalCookBookUrl)
                {
                    _urlHelperService.OpenUrl(digitalCookBookUrl, openInternally);
                }
                else
                {
                    WebViewViewModel.Input viewInput = new WebViewViewModel.Input(NMResources.GetString("ProfileDigitalCookBookItemTitle"), digitalCookBookUrl);
                    ShowViewModel<WebViewViewModel>(viewInput);
                }
            }), NavigationType.Default);
        }

        /// <summary>
        /// A plain synchronous command, since this navigation awaits nothing.
        /// </summary>
        private ProfileViewItem CreateNotificationViewItem()
        {
            return new ProfileViewItem(NMResources.GetString("ProfileNotificationItemTitle"), string.Empty, _imageResourcesService.ProfileNotificationsItem, new MvxCommand(() =>
            {
                ShowViewModel<NotificationSettingsViewModel>();
            }), NavigationType.Default);
        }

        /// <summary>
        /// The subtitle is the selected language's name. The item has no tap command; picks arrive
        /// through ItemSelectedCommand, and AndroidNavigation marks it as a pop-up. On Android the
        /// picked index is saved after confirmation, on iOS LanguageSelectionViewModel opens and
        /// args are ignored, and on other platforms nothing happens.
        /// </summary>
        private ProfileViewItem CreateLanguagesViewItem(Language selectedLanguage)
        {
            return new ProfileViewItem(NMResources.GetString("ProfileLanguageItemTitle"), selectedLanguage.Name, _imageResourcesService.ProfileLanguagesItem, null, NavigationType.Default)
            {
                ItemSelectedCommand = new MvxAsyncCommand<PopUpItemClickCommandArgs>(async (args) =>
                {
                    if (_deviceInfoService.Platform == NMPlatform.Android)
                    {
                        // Null args are ignored.
                        if (args != null && args.Index <= LanguageViewItems.Count)
                        {
                            await SaveSelectedLanguageIfNecessary(args.Index);
                        }
                    }
                    else if (_deviceInfoService.Platform == NMPlatform.iOS)
                    {
                        ShowViewModel<LanguageSelectionViewModel>();
                    }
                }),
                AndroidNavigation = NavigationType.PopUp
            };
        }

        /// <summary>
        /// Takes the option flagged as current, builds the item with a title chosen by
        /// _isGlutenFreeOnly and a subtitle from that option's recipe type, and stores it in
        /// RecipeTypeSelectionViewItem. On Android the picked index is saved; on iOS the selection
        /// screen opens with the captured recipe type.
        /// </summary>
        private ProfileViewItem CreateRecipeTypeSelectionViewItem()
        {
            ProfileRecipeTypeSelectionViewItem selectedRecipeTypeViewItem = RecipeTypeSelectionViewItems.FirstOrDefault(i => i.IsCurrentlySelectedRecipeType);
            RecipeTypeSelectionViewItem = new ProfileViewItem(_isGlutenFreeOnly ? NMResources.GetString("ProfileRecipeTypeItemTitleForGlutenFreeOnly") : NMResources.GetString("ProfileRecipeTypeItemTitle"), GetRecipeTypeSelectionDescription(selectedRecipeTypeViewItem.RecipeType), _imageResourcesService.ProfileRecipeTypesItem, null, NavigationType.Default);
            RecipeTypeSelectionViewItem.ItemSelectedCommand = new MvxAsyncCommand<PopUpItemClickCommandArgs>(async (args) =>
            {
                if (_deviceInfoService.Platform == NMPlatform.Android)
                {
                    if (args != null && args.Index <= RecipeTypeSelectionViewItems.Count)
                    {
                        await SaveSelectedRecipeTypeOptionIfNecessary(args.Index);
                    }
                }
                else if (_deviceInfoService.Platform == NMPlatform.iOS)
                {
                    ProfileRecipeTypeSelectionViewModel.Input viewInput = new ProfileRecipeTypeSelectionViewModel.Input(selectedRecipeTypeViewItem.RecipeType);
                    ShowViewModel<ProfileRecipeTypeSelectionViewModel>(viewInput);
                }

                // Tracking runs after the platform branch on every platform. It uses the display
                // name of the option captured when the item was built.
                TrackRecipeTypeSelection(selectedRecipeTypeViewItem.DisplayName);
            });
            RecipeTypeSelectionViewItem.AndroidNavigation = NavigationType.PopUp;
            return RecipeTypeSelectionViewItem;
        }

        private ProfileViewItem CreateHelpViewItem()
        {
            // The help URL is fetched on each tap and opened in WebViewViewModel under the item's
            // own title; the privacy, legal and imprint items below follow the same pattern with
            // their own URL getters.
            return new ProfileViewItem(NMResources.GetString("ProfileHelpItemTitle"), string.Empty, _imageResourcesService.ProfileHelpItem, new MvxAsyncCommand(async () =>
            {
                string helpInformationUrl = await _webViewUrlProcessService.GetUrlForHelpInformation();

                WebViewViewModel.Input viewInput = new WebViewViewModel.Input(NMResources.GetString("ProfileHelpItemTitle"), helpInformationUrl);
                ShowViewModel<WebViewViewModel>(viewInput);
            }), NavigationType.Default);
        }

        private ProfileViewItem CreatePrivacyViewItem()
        {
            return new ProfileViewItem(NMResources.GetString("ProfilePrivacyItemTitle"), string.Empty, _imageResourcesService.ProfilePrivacyItem, new MvxAsyncCommand(async () =>
            {
                string privacyInformationUrl = await _webViewUrlProcessService.GetUrlForPrivacyInformation();

                WebViewViewModel.Input viewInput = new WebViewViewModel.Input(NMResources.GetString("ProfilePrivacyItemTitle"), privacyInformationUrl);
                ShowViewModel<WebViewViewModel>(viewInput);
            }), NavigationType.Default);
        }

        private ProfileViewItem CreateLegalViewItem()
        {
            return new ProfileViewItem(NMResources.GetString("ProfileLegalItemTitle"), string.Empty, _imageResourcesService.ProfileLegalItem, new MvxAsyncCommand(async () =>
            {
                string legalInformationUrl = await _webViewUrlProcessService.GetUrlForLegalInformation();

                WebViewViewModel.Input viewInput = new WebViewViewModel.Input(NMResources.GetString("ProfileLegalItemTitle"), legalInformationUrl);
                ShowViewModel<WebViewViewModel>(viewInput);
            }), NavigationType.Default);
        }

        private ProfileViewItem CreateImprintViewItem()
        {
            return new ProfileViewItem(NMResources.GetString("ProfileImprintItemTitle"), string.Empty, _imageResourcesService.ProfileImprintItem, new MvxAsyncCommand(async () =>
            {
                string imprintUrl = await _webViewUrlProcessService.GetUrlForImprint();

                WebViewViewModel.Input viewInput = new WebViewViewModel.Input(NMResources.GetString("ProfileImprintItemTitle"), imprintUrl);
                ShowViewModel<WebViewViewModel>(viewInput);
            }), NavigationType.Default);
        }

        /// <summary>
        /// Only an OK result counts as confirmation. On confirm, the index is stored, the language
        /// at that index in LanguageViewItems is selected, and BBRootViewModel is shown. On
        /// decline, the index goes back to the language flagged as current, which resets the
        /// picker; First throws if no item carries that flag.
        /// </summary>
        private async Task SaveSelectedLanguageIfNecessary(int newSelectedLanguageIndex)
        {
            bool languageChangeConfirmed = await _alertService.ShowConfirmationAlertAsync(NMResources.GetString("LanguageSelectionConfirmLanguageChangeTitle"), NMResources.GetString("LanguageSelectionConfirmLanguageChangeMessage"), NMResources.GetString("LanguageSelectionConfirmLanguageChangeConfirmButton"), NMResources.GetString("LanguageSelectionConfirmLanguageChangeDeclineButton")) == NMConfirmationAlertResult.OK;
            if (languageChangeConfirmed)
            {
                SelectedLanguageNameIndex = newSelectedLanguageIndex;

                LanguageViewItem selectedLanguageViewItem = LanguageViewItems[SelectedLanguageNameIndex];
                await _languageProcessService.SelectLanguage(selectedLanguageViewItem.Language);

                ShowViewModel<BBRootViewModel>();
            }
            else
            {
                LanguageViewItem currentlySelectedLanguageViewItem = _languageViewItems.First(x => x.IsCurrentlySelectedLanguage);
                SelectedLanguageNameIndex = _languageViewItems.IndexOf(currentlySelectedLanguageViewItem);
            }
        }

        /// <summary>
        /// No confirmation is asked. The index is stored and the option at it is read; only
        /// RecipeType.Any yields true, and that value is saved. Example: index 1 selects the "all"
        /// option, saves true, and sets the subtitle to the ProfileRecipeTypeSelectionAll string.
        /// The cached item's subtitle is updated in place, so the second section shows the new
        /// choice without a rebuild.
        /// </summary>
        private async Task SaveSelectedRecipeTypeOptionIfNecessary(int newSelectedRecipeTypeOptionIndex)
        {
            SelectedRecipeTypeOptionIndex = newSelectedRecipeTypeOptionIndex;
            ProfileRecipeTypeSelectionViewItem selectedRecipeTypeViewItem = RecipeTypeSelectionViewItems[SelectedRecipeTypeOptionIndex];
            bool shouldShowAllRecipesWithGlutenFreeSubscription = selectedRecipeTypeViewItem.RecipeType == RecipeType.Any;
            await _subscriptionProcessService.UpdateRecipesChoiceForGlutenFreeSubscription(shouldShowAllRecipesWithGlutenFreeSubscription);

            if (RecipeTypeSelectionViewItem != null)
            {
                RecipeTypeSelectionViewItem.SubTitle = GetRecipeTypeSelectionDescription(selectedRecipeTypeViewItem.RecipeType);
            }
        }

        /// <summary>
        /// GlutenFree maps to a short string on iOS and a longer one elsewhere, Any maps to the
        /// "all" string, and any other value maps to an empty string.
        /// </summary>
        private string GetRecipeTypeSelectionDescription(RecipeType recipeType)
        {
            if (recipeType == RecipeType.GlutenFree)
            {
                if (_deviceInfoService.Platform == NMPlatform.iOS)
                {
                    return NMResources.GetString("ProfileRecipeTypeSelectionGlutenfreeShort");
                }
                return NMResources.GetString("ProfileRecipeTypeSelectionGlutenfree");
            }
            else if (recipeType == RecipeType.Any)
            {
                return NMResources.GetString("ProfileRecipeTypeSelectionAll");
            }
            return string.Empty;
        }

        /// <summary>
        /// Starts the asynchronous tracking without awaiting it, so the command continues at once
        /// and the task is dropped.
        /// </summary>
        private void TrackRecipeTypeSelection(string recipeTypeString)
        {
            TrackRecipeTypeSelectionAsync(recipeTypeString);
        }

        private async Task TrackRecipeTypeSelectionAsync(string recipeTypeString)
        {
            // The event label is the localized label template formatted with the option's display
            // name as its single argument.
            await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingProfileRecipeTypeSelectedEventAction"), string.Format(NMResources.GetString("TrackingProfileRecipeTypeSelectedEventLabel"), recipeTypeString));
        }

        #endregion Private Helpers

        #region Message Handling

        /// <summary>
        /// MvvmCross messenger subscriptions last only while their token is referenced. Keeping the
        /// token in a field keeps the subscription alive and lets UnsubscribeFromMessages remove
        /// it.
        /// </summary>
        private void SubscribeToMessages()
        {
            if (_loginViewClosedMessageToken == null)
            {
                _loginViewClosedMessageToken = Messenger.Subscribe<LoginViewClosedMessage>(HandleLoginViewClosedMessage);
            }
        }

        /// <summary>
        /// Clearing the token lets the next appearance subscribe again, since SubscribeToMessages
        /// only subscribes while the token is null.
        /// </summary>
        private void UnsubscribeFromMessages()
        {
            if (_loginViewClosedMessageToken != null)
            {
                Messenger.Unsubscribe<LoginViewClosedMessage>(_loginViewClosedMessageToken);
                _loginViewClosedMessageToken = null;
            }
        }

        /// <summary>
        /// Rebuilds every section, so the login subtitle, the login command's branch and the
        /// cookbook item reflect the new login state. The returned task is not awaited.
        /// </summary>
        private void HandleLoginViewClosedMessage(LoginViewClosedMessage message)
        {
            CreateViewItems();
        }

        #endregion Message Handling
    }
}
