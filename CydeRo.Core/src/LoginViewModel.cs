/*
 * Drives a login screen that can appear full-screen or as a popup. It collects a username and
 * password, authenticates them, and then navigates on according to the subscription type, the
 * platform and the flags passed in at start. Init copies an Input's flags into properties that the
 * login flow, the help, reset-password and profile navigation, and the informational texts all
 * read. Editing either credential clears the error hint that a failed login sets. Each user action
 * is exposed as a command whose exceptions are caught and either reported or, for login, turned
 * into the error hint, and most actions also send tracking events labelled with resource strings.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class LoginViewModel : TrackingViewModel
    {
        /// <summary>
        /// Services received through the constructor and kept for the view model's lifetime; none
        /// is checked for null here, so a missing one surfaces only when a member that uses it
        /// runs.
        /// </summary>
        readonly IAuthenticationProcessService _authenticationProcessService;
        readonly IExceptionReportingService _exceptionReportingService;
        readonly INMAlertService _alertService;
        readonly IWebViewUrlProcessService _webViewUrlProcessService;
        readonly ISubscriptionProcessService _subscriptionProcessService;
        readonly INMMessenger _messenger;
        readonly INMDeviceInfoService _deviceInfoService;

        public LoginViewModel(IAuthenticationProcessService authenticationProcessService,
                              IExceptionReportingService exceptionReportingService,
                              INMAlertService alertService,
                              IWebViewUrlProcessService webViewUrlProcessService,
                              ISubscriptionProcessService subscriptionProcessService,
                              INMMessenger messenger,
                              INMDeviceInfoService deviceInfoService)
        {
            _authenticationProcessService = authenticationProcessService;
            _exceptionReportingService = exceptionReportingService;
            _alertService = alertService;
            _webViewUrlProcessService = webViewUrlProcessService;
            _subscriptionProcessService = subscriptionProcessService;
            _messenger = messenger;
            _deviceInfoService = deviceInfoService;
        }

        /// <summary>
        /// Navigation parameters for this screen; the parameterless constructor leaves all three
        /// flags false, and the private setters fix the values once the object is constructed.
        /// </summary>
        public class Input
        {
            public Input() { }

            public Input(bool shouldShowAsPopup,
                         bool shouldShowSubscriptionsViewAfterwards = false,
                         bool shouldShowLearnMoreSubscription = false)
            {
                ShouldShowAsPopup = shouldShowAsPopup;
                ShouldShowSubscriptionsViewAfterwards = shouldShowSubscriptionsViewAfterwards;
                ShouldShowLearnMoreSubscription = shouldShowLearnMoreSubscription;
            }

            public bool ShouldShowAsPopup { get; private set; }

            public bool ShouldShowSubscriptionsViewAfterwards { get; private set; }

            public bool ShouldShowLearnMoreSubscription { get; private set; }
        }

        /// <summary>
        /// Copies the flags into this view model; TryLogin reads
        /// ShouldShowSubscriptionsViewAfterwards before IsShownAsPopup, so when both are true the
        /// subscription branch wins. A null input throws before any flag is set.
        /// </summary>
        public void Init(Input input)
        {
            IsShownAsPopup = input.ShouldShowAsPopup;
            ShouldShowSubscriptionsViewAfterwards = input.ShouldShowSubscriptionsViewAfterwards;
            ShouldShowLearnMoreSubscription = input.ShouldShowLearnMoreSubscription;
        }

        #region Tracking Overrides

        /// <summary>
        /// Records that login was required each time the screen is about to appear; the tracking
        /// call is started but not awaited.
        /// </summary>
        public override void OnViewModelWillAppear()
        {
            TrackLoginWasRequired();
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();

            // Published immediately after the base handling, with this instance inside the
            // message, so subscribers can react to this particular login screen going away.
            _messenger.Publish(new CloseLoginViewModelMessage(this), NMMessageDeliveryType.Immediately);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Unlike the other two flags, this one has a public setter and can change after Init; the
        /// informational texts and the help, reset-password and profile navigation read it at the
        /// moment they run.
        /// </summary>
        public bool IsShownAsPopup { get; set;}

        public bool ShouldShowSubscriptionsViewAfterwards { get; private set; }

        public bool ShouldShowLearnMoreSubscription { get; private set; }

        public override string Title => NMResources.GetString("LoginTitle");

        public virtual string HeaderTitle => NMResources.GetString("LoginHeaderTitle");

        public virtual string HeaderSubtitle => NMResources.GetString("LoginHeaderSubtitle");

        /// <summary>
        /// Both informational texts pick their resource key from IsShownAsPopup, so they differ
        /// between popup and full-screen presentation.
        /// </summary>
        public virtual string InformationalText => NMResources.GetString(IsShownAsPopup ? "LoginPopupViewInformationalText" : "");

        public virtual string Informational2Text => NMResources.GetString(IsShownAsPopup ? "LoginPopupViewInformational2Text" : "");

        public virtual string LearnMoreButtonText => NMResources.GetString("LoginLearnMore");

        public string UsernameHintText => NMResources.GetString("LoginUsernameHintText");

        string _username;
        /// <summary>
        /// Setting a credential raises its change notification and then hides the error hint, so
        /// the hint from a failed attempt disappears as soon as the user edits either field.
        /// </summary>
        public string Username
        {
            get { return _username; }
            set
            {
                _username = value;
                RaisePropertyChanged(() => Username);

                UpdateErrorHint ();
            }
        }

        public string PasswordHintText => NMResources.GetString("LoginPasswordHintText");

        string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);

                UpdateErrorHint ();
            }
        }

        /// <summary>
        /// True when either credential is null or empty; TryLogin checks it before calling the
        /// authentication service. It is computed, so no change notification is raised for it.
        /// </summary>
        public bool IsUsernameOrPasswordEmpty => string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password);

        bool _shouldShowActivityIndicator;
        /// <summary>
        /// Turned on just before authentication and turned off in TryLogin's finally block, so it
        /// goes off whether login succeeds or fails.
        /// </summary>
        public bool ShouldShowActivityIndicator
        {
            get
            {
                return _shouldShowActivityIndicator;
            }
            set
            {
                _shouldShowActivityIndicator = value;
                RaisePropertyChanged(() => ShouldShowActivityIndicator);
            }
        }

        public string LoginButtonTitle => NMResources.GetString("LoginButtonTitle");

        public string ForgotPasswordButtonTitle => NMResources.GetString("LoginForgotPasswordButtonTitle");

        public string ForgotPasswordHintTitle => NMResources.GetString("LoginForgotPasswordHintTitle");

        public string ForgotPasswordHintError => NMResources.GetString("LoginForgotPasswordHintError");

        public string NoSubscriptionInfoText => NMResources.GetString("LoginNoSubscriptionInfoText");

        public string NoLoginInfoText => NMResources.GetString("LoginNoLoginInfoText");

        public string NoSubscriptionInfoButtonTitle => NMResources.GetString("LoginNoSubscriptionInfoButtonTitle");

        public string NoLoginInfoButtonTitle => NMResources.GetString("LoginNoLoginButtonInfoTitle");

        public string LoginCredentialHint => NMResources.GetString("LoginCredentialHint");

        public string LoginCredentialHintError => NMResources.GetString("LoginCredentialHintError");

        public bool _shouldShowHintError {get;set;}

        /// <summary>
        /// Set to true only when the authenticated part of TryLogin throws, and set back to false
        /// by UpdateErrorHint on any credential edit.
        /// </summary>
        public bool ShouldShowHintError 
        {
            get
            {
                return _shouldShowHintError;
            }

            set
            {
                _shouldShowHintError = value;
                RaisePropertyChanged (() => ShouldShowHintError);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each access to the getter builds a new command; this one awaits the help URL, shows it
        /// under the help title, and reports any exception instead of letting it escape.
        /// </summary>
        public IMvxCommand OpenHelpCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    try
                    {
                        string url = await _webViewUrlProcessService.GetUrlForLoginHelpInProfile();
                        var input = new WebViewViewModel.Input(NMResources.GetString("LoginHelpTitle"), url);
                        ShowWebViewModel(input);
                    }
                    catch (Exception ex)
                    {
                        _exceptionReportingService.ReportException(ex);
                    }
                });
            }
        }

        public IMvxCommand LoginCommand
        {
            get
            {
                // Runs TryLogin, which handles authentication errors itself.
                return new MvxCommand(async () => await TryLogin());
            }
        }

        public IMvxCommand ForgotPasswordCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowResetPasswordViewModel();
                });
            }
        }

        /// <summary>
        /// Reads the login state before closing this screen, so the choice rests on the state at
        /// tap time. On Android a one-second delay follows the close. A logged-in user goes to the
        /// subscription purchase screen. Otherwise a fresh, non-popup login is shown that continues
        /// to subscriptions afterwards, as a LoginViewModel on Android and as a
        /// LoginHostingViewModel elsewhere, both with the learn-more flag off.
        /// </summary>
        public IMvxCommand NoSubscriptionInfoCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    try
                    {
                        bool IsUserLoggedIn = await _authenticationProcessService.IsUserLoggedIn();

                        Close(this);

                        if (_deviceInfoService.Platform == NMPlatform.Android)
                        {
                            // Wait for the view to disappear before showing BuySubscriptionViewModel.
                            await Task.Delay(1000);
                        }

                        if (IsUserLoggedIn)
                        {
                            ShowViewModel<BuySubscriptionViewModel>();
                        }
                        else
                        {
                            if (_deviceInfoService.Platform == NMPlatform.Android)
                            {
                                ShowViewModel<LoginViewModel>(new Input(shouldShowAsPopup : false,
                                                                  shouldShowSubscriptionsViewAfterwards : true,
                                                                  shouldShowLearnMoreSubscription : false));
                            }
                            else
                            {
                                ShowViewModel<LoginHostingViewModel>(new LoginHostingViewModel.Input(
                                    shouldShowAsPopup: false,
                                    shouldShowSubscriptionsViewAfterwards: true,
                                    shouldShowLearnMoreSubscription: false
                                ));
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

        /// <summary>
        /// Shows registration first and then awaits the registration tracking; an exception from
        /// either is reported rather than rethrown.
        /// </summary>
        public IMvxCommand NoLoginInfoCommand
		{
			get
			{
				return new MvxCommand(async () =>
				{
                    try
                    {
                        ShowViewModel<RegistrationViewModel>();
                        await TrackRegister();
                    } 
                    catch (Exception ex)
                    {
                        _exceptionReportingService.ReportException(ex);
                    }
				});
			}
		}

        /// <summary>
        /// Closes this screen first and then records the close.
        /// </summary>
        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    CloseViewModel();
                });
            }
        }

		#endregion

		#region Methods

		/// <summary>
		/// The checks run in order. With no internet connection, it shows an alert and tracks both
		/// a failure and a login access event. With empty credentials, it shows an alert and tracks
		/// only the failure. Neither case reaches the authentication service. After a successful
		/// authentication the flags choose the navigation, and success is tracked last.
		/// </summary>
		private async Task TryLogin()
        {
            _adjustTrackingService.TrackLogin();

            if (!IsInternetConnectionAvailable)
            {
                _alertService.ShowInfoAlert(NMResources.GetString("LoginMissingInternetConnectionAlertTitle"),
                                            NMResources.GetString("LoginMissingInternetConnectionAlertMessage"),
                                            "OK");
                await TrackLoginFailed();

                TrackLogin();

                return;
            }

            if (IsUsernameOrPasswordEmpty)
            {
                _alertService.ShowInfoAlert(NMResources.GetString("LoginUsernameAndPasswordEmptyAlertTitle"),
                                            NMResources.GetString("LoginUsernameAndPasswordEmptyAlertMessage"),
                                            "OK");
                
                await TrackLoginFailed();

                return;
            }

            // Any exception in this block, including one from a navigation step after
            // authentication or from success tracking, sets the hint error and is tracked as a
            // failure.
            try
            {
                ShouldShowActivityIndicator = true;

                await _authenticationProcessService.AuthenticateUser(Username, Password);

                // Not awaited: it may wait a second on Android popups and then queries the
                // subscription, so it runs alongside the navigation below rather than before it.
                OpenRecipeTypeSearchSelectionIfNeeded();

                // Example: with this flag true and a Premium or Glutenfree subscription, the
                // screen simply closes. With any other type, the purchase screen opens with a
                // ClearStack navigation mode, and on iOS this screen closes as well.
                if (ShouldShowSubscriptionsViewAfterwards)
                {
                    SubscriptionType subscriptionType = await _subscriptionProcessService.GetSubscriptionType();

                    if (subscriptionType == SubscriptionType.Premium || 
                        subscriptionType == SubscriptionType.Glutenfree)
                    {
                        Close(this);
                    }
                    else
                    {
                        // The bundle carries a single entry, NavigationMode set to ClearStack,
                        // passed along with a null parameter object.
                        var navDic = new System.Collections.Generic.Dictionary<string, string>();
                        navDic.Add("NavigationMode", "ClearStack");
                        var bundle = new MvxBundle(navDic);

                        ShowViewModel<BuySubscriptionViewModel>(null, bundle);

                        if (_deviceInfoService.Platform == NMPlatform.iOS)
                        {
                            Close(this);
                        }
                    }
                }
                else if (IsShownAsPopup)
                {
                    // A popup without the subscriptions flag just closes; no profile is shown.
                    Close(this);
                }
                else
                { 
                    // A full-screen login continues to the user profile, which is awaited so that
                    // success is tracked only after the profile has been shown.
                    await ShowUserProfileViewModel();
                }
                
                await TrackLoginSucceeded();
            }
            catch (Exception)
            {
                // The hint stays visible until the next credential edit.
                ShouldShowHintError = true;
                await TrackLoginFailed();
            }
            finally
            {
                ShouldShowActivityIndicator = false;
            }
		}

        /// <summary>
        /// If the user has purchased only a glutenfree subscription, open
        /// glutenfree filtering selection view.
        /// </summary>
        private async void OpenRecipeTypeSearchSelectionIfNeeded()
        {
            // As an async void method, it hands control back to TryLogin at its first await, and
            // TryLogin's catch does not cover anything that runs after that point.
            if (_deviceInfoService.Platform == NMPlatform.Android && IsShownAsPopup)
            {
                // Wait for the view to disappear before searching for subscription.
                await Task.Delay(1000);
            }

            var subscription = await _subscriptionProcessService.GetSubscriptionType();
            var isGlutenFreeOnly = await _subscriptionProcessService.IsGlutenFreeOnlySubscription();

            // Only a Glutenfree result opens a confirmation; isGlutenFreeOnly only chooses which
            // confirmation identifier it gets.
            if (subscription == SubscriptionType.Glutenfree)
            {
                var confirmationId = isGlutenFreeOnly ? ConfirmationIdentifier.GlutenfreeOnSubscriptionProfile : ConfirmationIdentifier.SubscriptionsViewFromProfile;
                var input = new CustomConfirmationViewModel.Input(confirmationId);
                ShowViewModel<CustomConfirmationViewModel>(input);
            }
        }

        private void CloseViewModel()
        {
            Close(this);

            TrackCloseViewModel();
        }

        #endregion

        #region Tracking

        /// <summary>
        /// Sends the registration event to the adjust tracking service first, then awaits a tealium
        /// event carrying this class name, an empty second argument, the registration action and
        /// the opened label.
        /// </summary>
        private async Task TrackRegister()
        {
            _adjustTrackingService.TrackRegister();

            await _tealiumTrackingService.TrackEventAction(GetType().Name,
                                                     string.Empty,
                                                     NMResources.GetString("TrackingRegistrationAction"),
                                                     NMResources.GetString("TrackingOpened"),
                                                     null);

        }
            
        /// <summary>
        /// The label marks that the screen appeared because login was required; it is sent as an
        /// access-restricted event.
        /// </summary>
        private void TrackLoginWasRequired()
        {
            TrackAccessRestricted(NMResources.GetString("TrackingLoginWasRequiredLabel"));
        }

        private void TrackLogin()
        {
            TrackAccessRestricted(NMResources.GetString("TrackingLogin"));
        }

		/// <summary>
		/// Looks up the subscription type again so the adjust success event carries it, then awaits
		/// the tealium success event.
		/// </summary>
		private async Task TrackLoginSucceeded()
        {
            SubscriptionType subscriptionType = await _subscriptionProcessService.GetSubscriptionType();

            _adjustTrackingService.TrackLoginSucceeded(subscriptionType);

            await _tealiumTrackingService.TrackEventAction(GetType().Name,
                                                     string.Empty,
                                                     NMResources.GetString("TrackingLoginAction"),
                                                     NMResources.GetString("TrackingLoginSucceeded"),
                                                     null);
        }

		/// <summary>
		/// Failure tracking sends only the tealium event, with the same action as success but the
		/// failed label; no adjust call is made here.
		/// </summary>
		private async Task TrackLoginFailed()
		{
            await _tealiumTrackingService.TrackEventAction(GetType().Name,
                                                     string.Empty,
                                                     NMResources.GetString("TrackingLoginAction"),
                                                     NMResources.GetString("TrackingLoginFailed"),
                                                     null);
		}

		private void TrackNoSubscriptionInfo()
        {
            TrackAccessRestricted(NMResources.GetString("TrackingNoSubscriptionInfo"));
        }

        private void TrackResetPassword()
        {
            TrackAccessRestricted(NMResources.GetString("TrackingResetPassword"));
        }

        private void TrackCloseViewModel()
        {
            TrackAccessRestricted(NMResources.GetString("TrackingCloseLoginScreen"));
        }

        /// <summary>
        /// Starts the async version and returns without awaiting it, so each caller of the
        /// synchronous tracking helpers continues at once and never sees the helper's exceptions.
        /// </summary>
        private void TrackAccessRestricted(string label)
        {
            TrackAccessRestrictedAsync(label);
        }

        /// <summary>
        /// Every access-restricted event carries one extra key-value pair, both taken from
        /// resources, along with the class name and the given label.
        /// </summary>
        private async Task TrackAccessRestrictedAsync(string label)
        {
            var keys = new System.Collections.Generic.Dictionary<string, string> ();
            keys.Add(NMResources.GetString("TrackingCategoryKey"), NMResources.GetString("TrackingCategoryValue"));

            await _tealiumTrackingService.TrackEventAction(GetType().Name,
                    string.Empty,
                                                     NMResources.GetString("TrackingAccessRestrictedAction"),
                                                     label,
                                                     keys);
        }

        /// <summary>
        /// Only resets the flag; the credentials are not rechecked.
        /// </summary>
        public void UpdateErrorHint()
        {
            ShouldShowHintError = false;
        }

        /// <summary>
        /// Copies the popup flag into the input before showing it, so the web view matches this
        /// screen's presentation; in popup mode a modal presentation bundle created with true is
        /// added.
        /// </summary>
        protected virtual void ShowWebViewModel(WebViewViewModel.Input input)
        {
            input.ShouldShowAsPopup = IsShownAsPopup;
            
            if (IsShownAsPopup)
            {
                ShowViewModel<WebViewViewModel>(input,
                                                NMPresentationBundle.CreateForceModalPresentationBundle(true));
            }
            else
            {
                ShowViewModel<WebViewViewModel>(input);
            }
        }

        /// <summary>
        /// Shows reset password with the popup flag, adding a modal bundle created with false in
        /// popup mode. On iOS this screen is then closed; on other platforms it stays open.
        /// </summary>
        protected virtual void ShowResetPasswordViewModel()
        {
            // true -> show view models as modal
            if (IsShownAsPopup)
            {
                ShowViewModel<ResetPasswordViewModel>(new ResetPasswordViewModel.Input(IsShownAsPopup),
                                                     NMPresentationBundle.CreateForceModalPresentationBundle(false));
            }
            else
            {
                ShowViewModel<ResetPasswordViewModel>(new ResetPasswordViewModel.Input(IsShownAsPopup));
            }

            if (_deviceInfoService.Platform == NMPlatform.iOS)
            {
                Close(this);
            }
        }

        /// <summary>
        /// Awaits the subscription type before building the profile input, so the profile opens
        /// only after that lookup finishes; presentation follows the same popup rule as reset
        /// password.
        /// </summary>
        protected virtual async Task ShowUserProfileViewModel()
        {
            var input =
                new UserProfileViewModel.Input(IsShownAsPopup,
                                               await _subscriptionProcessService.GetSubscriptionType());

            if (IsShownAsPopup)
            {
                ShowViewModel<UserProfileViewModel>(input,
                                                    NMPresentationBundle.CreateForceModalPresentationBundle(false));
            }
            else
            {
                ShowViewModel<UserProfileViewModel>(input);
            }
        }


        #endregion
    }
}
