/*
 * Drives the logged-in user's profile screen. It shows greeting texts built from the user's first
 * name and username, the subscription type handed over by Init, and localized labels. Its commands
 * log out, edit the profile in a web view, open the store subscription settings, close, buy a
 * subscription and request account deletion by email. Each time the view is about to appear it
 * subscribes to UserAuthenticationRefreshedMessage and reloads texts and the subscription
 * management URL; on disappearing it unsubscribes. Logout publishes
 * CloseLoginHostingViewModelMessage so a LoginHostingViewModel hosting this screen closes too, and
 * a flag keeps refresh messages from rebuilding texts while logout runs.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Misc.Core;
using QuasaDex.RevenueCat.Core;

namespace CydeRo.Core
{
    public class UserProfileViewModel : TrackingViewModel
    {
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IWebViewUrlProcessService _webViewUrlProcessService;
        private readonly QuasaDex.Misc.Core.Device.INMDeviceInfoService _deviceInfoService;
        private readonly INMRCPurchasesService _purchasesService;
        private readonly IUrlHelperService _urlHelperService;
        private readonly QuasaDex.Misc.Core.Alerts.INMAlertService _alertService;
        private readonly IMailService _mailService;

        /// <summary>
        /// Non-null only while subscribed; the subscribe and unsubscribe helpers check it to avoid
        /// double subscription.
        /// </summary>
        private MvxSubscriptionToken _userAuthenticationRefreshedToken;
        /// <summary>
        /// Set when logout starts and cleared only if logout throws. While true, refresh messages
        /// are ignored so texts are not rebuilt for a user being logged out; after a successful
        /// logout it stays true.
        /// </summary>
        private bool _logoutIsInProgress;
        /// <summary>
        /// Null until UpdateViewItems finds purchaser info; while null,
        /// CanOpenUserProfileSubscription is false.
        /// </summary>
        private Uri _subscriptionSettingsUrl;

        private string _welcomeText;
        private string _loggedInAsText;
        private string _thermomixParagraphText1;
        private string _premiumParagraphText1;
        private SubscriptionType _subscription;

        public class Input
        {
            public Input()
            {
            }

            /// <summary>
            /// Both values are copied by Init into IsShownAsPopup and Subscription.
            /// </summary>
            public Input(bool shouldShowAsPopup, SubscriptionType subscriptionType)
            {
                ShouldShowAsPopup = shouldShowAsPopup;
                SubscriptionType = subscriptionType;
            }

            public bool ShouldShowAsPopup { get; private set; }
            public SubscriptionType SubscriptionType { get; private set; }
        }

        public UserProfileViewModel(IAuthenticationProcessService authenticationProcessService,
            IExceptionReportingService exceptionReportingService,
            IWebViewUrlProcessService webViewUrlProcessService,
            QuasaDex.Misc.Core.Device.INMDeviceInfoService deviceInfoService,
            INMRCPurchasesService purchasesService,
            IUrlHelperService urlHelperService,
            QuasaDex.Misc.Core.Alerts.INMAlertService alertService,
            IMailService mailService)
        {
            _authenticationProcessService = authenticationProcessService;
            _exceptionReportingService = exceptionReportingService;
            _webViewUrlProcessService = webViewUrlProcessService;
            _deviceInfoService = deviceInfoService;
            _purchasesService = purchasesService;
            _urlHelperService = urlHelperService;
            _alertService = alertService;
            _mailService = mailService;
        }

        public void Init(Input input)
        {
            // Reads input without a null check, so a null Input throws here.
            IsShownAsPopup = input.ShouldShowAsPopup;
            Subscription = input.SubscriptionType;
        }

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();

            // Subscribing comes first, then both loaders start without being awaited. The property
            // setters raise change notifications as values arrive, and texts and URL are refetched
            // on every appearance.
            SubscribeToUserAuthenticationRefreshedMessages();
            InitializeTexts();
            UpdateViewItems();
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();

            UnsubscribeFromUserAuthenticationRefreshedMessages();
        }

        /// <summary>
        /// Derived, with no setter of its own; the SubscriptionSettingsUrl setter raises its
        /// notification.
        /// </summary>
        public bool CanOpenUserProfileSubscription { get { return SubscriptionSettingsUrl != null; } }

        public Uri SubscriptionSettingsUrl
        {
            get { return _subscriptionSettingsUrl; }
            set
            {
                _subscriptionSettingsUrl = value;
                RaisePropertyChanged(() => SubscriptionSettingsUrl);
                // Needed because CanOpenUserProfileSubscription is computed from this value, so
                // bindings to it would otherwise not refresh.
                RaisePropertyChanged(() => CanOpenUserProfileSubscription);
            }
        }

        /// <summary>
        /// Set by Init and read by ShowWebViewModel to choose popup or normal presentation.
        /// </summary>
        public bool IsShownAsPopup { get; set; }

        public override string Title { get { return QuasaDex.Resources.Core.NMResources.GetString("LoginTitle"); } }

        public string WelcomeText
        {
            get
            {
                return _welcomeText;
            }
            set
            {
                _welcomeText = value;
                RaisePropertyChanged(() => WelcomeText);
            }
        }

        public string LoggedInAsText
        {
            get { return _loggedInAsText; }
            set
            {
                _loggedInAsText = value;
                RaisePropertyChanged(() => LoggedInAsText);
            }
        }

        public string ThermomixParagraphText1
        {
            get { return _thermomixParagraphText1; }
            set
            {
                _thermomixParagraphText1 = value;
                RaisePropertyChanged(() => ThermomixParagraphText1);
            }
        }

        public string PremiumParagraphText1
        {
            get { return _premiumParagraphText1; }
            set
            {
                _premiumParagraphText1 = value;
                RaisePropertyChanged(() => PremiumParagraphText1);
            }
        }

        public SubscriptionType Subscription
        {
            get { return _subscription; }
            set
            {
                _subscription = value;
                RaisePropertyChanged(() => Subscription);
            }
        }

        /// <summary>
        /// These labels are looked up in the resources on every get and have no backing field or
        /// change notification.
        /// </summary>
        public string LogoutButtonTitle { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileViewLogoutButtonTitle"); } }
        public string UserProfileChangeButtonTitle { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileChangeButtonTitle"); } }
        public string UserProfileSubscriptionButtonTitle { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileSubscriptionButtonTitle"); } }
        public string ThermomixSubscriptionSubtitleText1 { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileThermomixSubscriptionSubtitle1"); } }
        public string ThermomixSubscriptionButton1Title { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileThermomixSubscriptionButton1Title"); } }
        public string ThermomixSubscriptionButton2Title { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileThermomixSubscriptionButton2Title"); } }
        public string ThermomixImage2OverlayText { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileThermomixImage2OverlayTitle"); } }
        public string PremiumSubscriptionSubtitleText1 { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfilePremiumSubscriptionSubtitle1"); } }
        public string PremiumSubscriptionParagraphText2 { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfilePremiumSubscriptionParagraph2"); } }
        public string NoSubscriptionSubtitleText1 { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileNoSubscriptionSubtitle1"); } }
        public string NoSubscriptionSubtitleText2 { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileNoSubscriptionSubtitle2"); } }
        public string NoSubscriptionSubtitleText3 { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileNoSubscriptionSubtitle3"); } }
        public string NoSubscriptionParagraphText1 { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileNoSubscriptionParagraph1"); } }
        public string NoSubscriptionParagraphText2 { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileNoSubscriptionParagraph2"); } }
        public string NoSubscriptionParagraphText3 { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileNoSubscriptionParagraph3"); } }
        public string NoSubscriptionButtonTitle { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileNoSubscriptionButtonTitle"); } }
        public string UserProfileDeleteAccountButtonTitle { get { return QuasaDex.Resources.Core.NMResources.GetString("UserProfileDeleteAccountButtonTitle"); } }

        public IMvxCommand LogoutCommand
        {
            get
            {
                // The close message goes out before this view model closes, so a hosting
                // LoginHostingViewModel closes as well. Tracking runs only after Logout succeeded;
                // any exception is caught inside the lambda.
                return new MvxCommand(async () =>
                {
                    try
                    {
                        // Set before awaiting, so a refresh message arriving during the logout
                        // call is ignored.
                        _logoutIsInProgress = true;
                        await _authenticationProcessService.Logout();
                        Messenger.Publish(new CloseLoginHostingViewModelMessage(this));
                        Close(this);

                        TrackLogout();
                    }
                    catch (Exception ex)
                    {
                        // Cleared again so later refresh messages rebuild texts; the failure is
                        // reported and the screen stays open.
                        _logoutIsInProgress = false;
                        _exceptionReportingService.ReportException(ex, false);
                    }
                });
            }
        }

        public IMvxCommand UserProfileChangeCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    try
                    {
                        // Any failure fetching the URL or showing the web view is reported and
                        // nothing is shown.
                        var url = await _webViewUrlProcessService.GetUrlForChangingUserProfile();
                        var input = new WebViewViewModel.Input(QuasaDex.Resources.Core.NMResources.GetString("UserProfileChangeTitle"), url);
                        ShowWebViewModel(input);
                    }
                    catch (Exception ex)
                    {
                        _exceptionReportingService.ReportException(ex);
                    }
                });
            }
        }

        public IMvxCommand UserProfileSubscriptionCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    try
                    {
                        // Does nothing when no management URL was found or the helper says it
                        // cannot open it; AbsoluteUri passes the full URL string.
                        if (SubscriptionSettingsUrl != null && _urlHelperService.CanOpenUrl(SubscriptionSettingsUrl.AbsoluteUri))
                        {
                            _urlHelperService.OpenUrl(SubscriptionSettingsUrl.AbsoluteUri);
                        }
                    }
                    catch (Exception ex)
                    {
                        _exceptionReportingService.ReportException(ex);
                    }
                });
            }
        }

        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // On iOS a presentation hint is sent; on other platforms only this view model
                    // is closed.
                    if (_deviceInfoService.Platform == NMPlatform.iOS)
                    {
                        ChangePresentation(new NMCloseModalToRootPresentationHint(null));
                    }
                    else
                    {
                        Close(this);
                    }
                });
            }
        }

        public IMvxCommand NoSubscriptionInfoCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    try
                    {
                        // Logged-in users go straight to purchase. Others log in first with
                        // Input(false, true, false): not a popup, show subscriptions afterwards,
                        // no learn-more. iOS shows LoginViewModel directly, while other platforms
                        // go through LoginHostingViewModel, which builds the same flags for
                        // LoginViewModel.
                        if (await _authenticationProcessService.IsUserLoggedIn())
                        {
                            ShowViewModel<BuySubscriptionViewModel>();
                        }
                        else
                        {
                            if (_deviceInfoService.Platform == NMPlatform.iOS)
                            {
                                ShowViewModel<LoginViewModel>(new LoginViewModel.Input(false, true, false));
                            }
                            else
                            {
                                ShowViewModel<LoginHostingViewModel>(new LoginHostingViewModel.Input(false, true, false));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _exceptionReportingService.ReportException(ex);
                    }
                });
            }
        }

        public IMvxCommand DeleteAccountCommand
        {
            get
            {
                return new MvxAsyncCommand(async () => {
                    try
                    {
                        // Requests deletion by email rather than through a service. Recipient,
                        // subject and body template come from resources, and the username is the
                        // only format argument. Example: a template "Please delete {0}" with
                        // username "u1" gives "Please delete u1".
                        var username = await _authenticationProcessService.GetUsername();
                        var email = QuasaDex.Resources.Core.NMResources.GetString("UserProfileDeleteAccountEmail");
                        var subject = QuasaDex.Resources.Core.NMResources.GetString("UserProfileDeleteAccountEmailSubject");
                        var body = String.Format(QuasaDex.Resources.Core.NMResources.GetString("UserProfileDeleteAccountEmailText"), username);
                        _mailService.SendEmail(email, subject, body, null);
                    }
                    catch (Exception)
                    {
                        // Any failure, including a bad template, shows an info alert instead of
                        // being reported as the other commands do.
                        _alertService.ShowInfoAlert(
                            QuasaDex.Resources.Core.NMResources.GetString("UserProfileDeleteAccountErrorAlertTitle"),
                            QuasaDex.Resources.Core.NMResources.GetString("UserProfileDeleteAccountErrorAlertMessage"),
                            "OK");
                    }

                });
            }
        }

        /// <summary>
        /// Virtual so subclasses can change how the web view is shown.
        /// </summary>
        protected virtual void ShowWebViewModel(WebViewViewModel.Input input)
        {
            // Overwrites the caller's flag with this screen's mode, so the web view always matches
            // it.
            input.ShouldShowAsPopup = IsShownAsPopup;

            if (IsShownAsPopup)
            {
                // Popup mode forces a modal presentation bundle.
                ShowViewModel<WebViewViewModel>(input, NMPresentationBundle.CreateForceModalPresentationBundle(true));
            }
            else
            {
                ShowViewModel<WebViewViewModel>(input);
            }
        }

        async private Task UpdateViewItems()
        {
            var purchaserInfo = await _purchasesService.GetPurchaserInfoAsync();
            // A null result leaves SubscriptionSettingsUrl unchanged, keeping any URL from an
            // earlier appearance. A null ManagementURL clears it and disables the subscription
            // button.
            if (purchaserInfo != null)
            {
                SubscriptionSettingsUrl = purchaserInfo.ManagementURL;
            }
        }

        async private Task InitializeTexts()
        {
            // The first name is fetched once and formatted into three templates; a null name
            // formats as an empty string.
            var firstName = await _authenticationProcessService.GetFirstName();
            WelcomeText = String.Format(QuasaDex.Resources.Core.NMResources.GetString("UserProfileViewWelcomeText"), firstName);
            ThermomixParagraphText1 = String.Format(QuasaDex.Resources.Core.NMResources.GetString("UserProfileThermomixSubscriptionParagraph1"), firstName);
            PremiumParagraphText1 = String.Format(QuasaDex.Resources.Core.NMResources.GetString("UserProfilePremiumSubscriptionParagraph1"), firstName);

            // The username is what the logged-in line shows.
            var email = await _authenticationProcessService.GetUsername();
            // The two newlines leave a blank line after the logged-in text. Example: a template
            // "Logged in as {0}" with username "u1" gives "Logged in as u1\n\n".
            const string blankSpaceBetweenLines = "\n\n";
            var loggedInAsText = String.Format(QuasaDex.Resources.Core.NMResources.GetString("UserProfileViewLoggedInAsText"), email) + blankSpaceBetweenLines;
            LoggedInAsText = loggedInAsText;
        }

        private void TrackLogout()
        {
            _adjustTrackingService.TrackLogout();
        }

        private void SubscribeToUserAuthenticationRefreshedMessages()
        {
            // The null check prevents a second handler when the view appears again.
            if (_userAuthenticationRefreshedToken == null)
            {
                _userAuthenticationRefreshedToken = Messenger.Subscribe<UserAuthenticationRefreshedMessage>(HandleUserAuthenticationRefreshedMessage);
            }
        }

        private void UnsubscribeFromUserAuthenticationRefreshedMessages()
        {
            if (_userAuthenticationRefreshedToken != null)
            {
                Messenger.Unsubscribe<UserAuthenticationRefreshedMessage>(_userAuthenticationRefreshedToken);
                // Cleared so the next appearance subscribes again.
                _userAuthenticationRefreshedToken = null;
            }
        }

        private void HandleUserAuthenticationRefreshedMessage(UserAuthenticationRefreshedMessage msg)
        {
            // Ignored while a logout runs and after one has succeeded; otherwise only texts are
            // rebuilt, not the subscription URL.
            if (_logoutIsInProgress)
            {
                return;
            }

            InitializeTexts();
        }
    }
}
