/*
 * Hosts the login flow. After Init stores the Input flags, Start checks whether the user is logged
 * in. It then shows either UserProfileViewModel, with the popup flag and the fetched subscription
 * type, or LoginViewModel, with the flags copied over. While about to appear it listens for
 * CloseLoginHostingViewModelMessage and closes itself when one arrives; UserProfileViewModel
 * publishes that message after a logout. Each time it is about to disappear it drops that
 * subscription and publishes LoginViewClosedMessage. Init must run before IsShownAsPopup or the
 * routing is read, since both dereference _input.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class LoginHostingViewModel : BBViewModel
    {
        /// <summary>
        /// Non-null only while subscribed; the null checks in SubscribeToMessages and
        /// UnsubscribeFromMessages use this so repeated calls neither subscribe twice nor
        /// unsubscribe a stale token.
        /// </summary>
        private MvxSubscriptionToken _closeViewModelToken;

        private readonly INMMessenger _messenger;
        private readonly IAuthenticationProcessService _authenticationService;
        private readonly ISubscriptionProcessService _subscriptionProcessService;

        /// <summary>
        /// Set by Init; if Init never ran it stays null, and IsShownAsPopup and
        /// BuildLoginViewModelInput would throw.
        /// </summary>
        private Input _input;

        public class Input
        {
            public Input()
            {
            }

            /// <summary>
            /// Only the popup flag is required; the other two default to false and are passed on
            /// unchanged to LoginViewModel.Input.
            /// </summary>
            public Input(bool shouldShowAsPopup, bool shouldShowSubscriptionsViewAfterwards = false, bool shouldShowLearnMoreSubscription = false)
            {
                ShouldShowAsPopup = shouldShowAsPopup;
                ShouldShowSubscriptionsViewAfterwards = shouldShowSubscriptionsViewAfterwards;
                ShouldShowLearnMoreSubscription = shouldShowLearnMoreSubscription;
            }

            public bool ShouldShowAsPopup { get; private set; }
            public bool ShouldShowSubscriptionsViewAfterwards { get; private set; }
            public bool ShouldShowLearnMoreSubscription { get; private set; }
        }

        public LoginHostingViewModel(INMMessenger messenger,
            IAuthenticationProcessService authenticationService,
            ISubscriptionProcessService subscriptionProcessService)
        {
            _messenger = messenger;
            _authenticationService = authenticationService;
            _subscriptionProcessService = subscriptionProcessService;
        }

        public void Init(Input input)
        {
            _input = input;
        }

        public override void Start()
        {
            base.Start();

            // The returned Task is not awaited, so Start returns before the login check finishes
            // and the next view model appears once the service calls complete.
            ShowViewModelBasedOnLoginStatus();
        }

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();

            SubscribeToMessages();
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();

            UnsubscribeFromMessages();
            // Published after unsubscribing, on every call of this hook.
            _messenger.Publish(new LoginViewClosedMessage(this));
        }

        public bool IsShownAsPopup { get { return _input.ShouldShowAsPopup; } }
        public string Title { get { return QuasaDex.Resources.Core.NMResources.GetString("LoginTitle"); } }

        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Close(this);
                });
            }
        }

        /// <summary>
        /// The null check keeps a second appearance from adding a second handler.
        /// </summary>
        private void SubscribeToMessages()
        {
            if (_closeViewModelToken == null)
            {
                _closeViewModelToken = _messenger.Subscribe<CloseLoginHostingViewModelMessage>(HandleCloseViewModeldMessage);
            }
        }

        private void UnsubscribeFromMessages()
        {
            if (_closeViewModelToken != null)
            {
                _messenger.Unsubscribe<CloseLoginHostingViewModelMessage>(_closeViewModelToken);
                // Cleared so the next appearance subscribes again.
                _closeViewModelToken = null;
            }
        }

        /// <summary>
        /// Closes on any such message, whoever the sender is.
        /// </summary>
        private void HandleCloseViewModeldMessage(CloseLoginHostingViewModelMessage message)
        {
            Close(this);
        }

        /// <summary>
        /// Logged-in users go to the profile, with the subscription type fetched first. Otherwise
        /// the login screen is shown, with a forced modal presentation bundle only when hosted as a
        /// popup. Example: popup and logged out takes the CreateForceModalPresentationBundle
        /// branch.
        /// </summary>
        private async Task ShowViewModelBasedOnLoginStatus()
        {
            if (await _authenticationService.IsUserLoggedIn())
            {
                var subscriptionType = await _subscriptionProcessService.GetSubscriptionType();
                ShowViewModel<UserProfileViewModel>(new UserProfileViewModel.Input(IsShownAsPopup, subscriptionType));
            }
            else
            {
                if (IsShownAsPopup)
                {
                    ShowViewModel<LoginViewModel>(BuildLoginViewModelInput(), NMPresentationBundle.CreateForceModalPresentationBundle(false));
                }
                else
                {
                    ShowViewModel<LoginViewModel>(BuildLoginViewModelInput());
                }
            }
        }

        private LoginViewModel.Input BuildLoginViewModelInput()
        {
            // Copies the three Init flags positionally, in the same order this class's Input
            // declares them.
            return new LoginViewModel.Input(_input.ShouldShowAsPopup, _input.ShouldShowSubscriptionsViewAfterwards, _input.ShouldShowLearnMoreSubscription);
        }
    }
}
