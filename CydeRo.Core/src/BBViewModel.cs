/*
 * Base screen view model that tracks view lifecycle, screen lock, connectivity and UI readiness
 * for its subclasses. It resolves its services from the Mvx container when constructed. Start sets
 * the content state, begins a connectivity check and subscribes to connectivity messages. Both the
 * check and each message write IsInternetConnectionAvailable and then call the
 * OnInternetAvailabilityChanged hook. Actions requested before OnUserInterfaceReady are held in a
 * list and run when it is called, while OnUserInterfaceNotReady switches requests back to
 * queueing.
 */
using System;
using MvvmCross.Core.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuasaDex.Core.Core;
using CydeRo.Core;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Network.Core.Reachability;

namespace CydeRo.Core {
    /// <summary>
    /// Base screen view model handling visibility, screen lock, connectivity and actions deferred
    /// until the user interface is ready.
    /// </summary>
    public abstract class BBViewModel : NMViewModel {
        private readonly INMShowViewModelCompletionTrackingService _showViewModelCompletionTrackingService;
        private readonly IDeviceAutoLockService _deviceAutoLockService;
        private readonly INMReachabilityService _reachabilityService;
        /// <summary>
        /// Protected so subclasses publish and subscribe through the same messenger instance this
        /// class uses.
        /// </summary>
        protected readonly INMMessenger Messenger;

        /// <summary>
        /// Starts true and is cleared at the end of every OnViewModelWillAppear, so only the first
        /// call sees it set.
        /// </summary>
        private bool _isFirstOnViewModelWillAppearCall = true;
        protected bool _isViewVisible;
        /// <summary>
        /// Defaults to true, so the screen reads as online until the first reachability result or
        /// message arrives.
        /// </summary>
        private bool _isInternetConnectionAvailable = true;
        /// <summary>
        /// Non-null while subscribed; the null check in the subscribe method keeps this to a single
        /// subscription.
        /// </summary>
        private MvxSubscriptionToken _internetConnectionAvailabilityChangedToken;
        /// <summary>
        /// Null until something is queued before the UI is ready, and set back to null after the
        /// queue runs.
        /// </summary>
        private IList<Action> _pendingUserInterfaceDependentActions;
        private ContentState _contentState;

        /// <summary>
        /// The constructor takes no parameters, so subclasses need no constructor arguments to
        /// supply these services.
        /// </summary>
        protected BBViewModel() {
            _showViewModelCompletionTrackingService = Mvx.Resolve<INMShowViewModelCompletionTrackingService>();
            _deviceAutoLockService = Mvx.Resolve<IDeviceAutoLockService>();
            Messenger = Mvx.Resolve<INMMessenger>();
            _reachabilityService = Mvx.Resolve<INMReachabilityService>();
        }

        public override void Start() {
            // Start sets the initial content state and starts an initial connectivity check that
            // is not awaited.
            ContentState = ContentState.Unknown;
            InitializeInternetAvailability();
            SubscribeForInternetConnectionAvailabilityChangedMessages();
        }

        public override void OnViewModelWillAppear() {
            base.OnViewModelWillAppear();

            // Completion is reported only on the first appearance, not on later ones.
            if (_isFirstOnViewModelWillAppearCall) {
                _showViewModelCompletionTrackingService.NotifyShowViewModelHasCompleted(GetType());
            }

            // Evaluated on every appearance, so an override whose value changes takes effect the
            // next time the view appears.
            if (ShouldDisableTheScreenLock) {
                _deviceAutoLockService.DisableAutoLock();
            }
            else {
                _deviceAutoLockService.EnableAutoLock();
            }

            // Subscribing again is a no-op when a token is already held.
            SubscribeForInternetConnectionAvailabilityChangedMessages();

            // Cleared again in OnViewModelWillDisappear, so IsViewVisible is true between the
            // will-appear and will-disappear calls.
            _isViewVisible = true;
            _isFirstOnViewModelWillAppearCall = false;
        }

        public override void OnViewModelWillDisappear() {
            base.OnViewModelWillDisappear();
            _isViewVisible = false;
        }

        public virtual void OnViewModelDidAppear() {
        }

        public virtual void OnViewModelDidDisappear() {
        }

        public virtual void OnUserInterfaceReady() {
            // Set before the queue runs, so a queued action that itself requests a UI-dependent
            // action runs it at once instead of adding to the list being iterated.
            IsUserInterfaceReady = true;

            ProcessPendingUserInterfaceDependentActionsIfNecessary();
        }

        public virtual void OnUserInterfaceNotReady() {
            // From here on, new requests are queued again until the next OnUserInterfaceReady.
            IsUserInterfaceReady = false;
        }

        public virtual bool ShouldDisableTheScreenLock {
            get { return false; }
        }

        public bool IsViewVisible {
            get { return _isViewVisible; }
        }

        public bool IsInternetConnectionAvailable {
            get { return _isInternetConnectionAvailable; }
            // SetProperty raises the change notification only when the new value differs from the
            // stored one.
            private set { SetProperty(ref _isInternetConnectionAvailable, value, nameof(IsInternetConnectionAvailable)); }
        }

        public bool IsUserInterfaceReady { get; private set; }

        public virtual ContentState ContentState {
            get { return _contentState; }
            set {
                _contentState = value;
                // Unlike IsInternetConnectionAvailable, the notification is raised even when the
                // same state is assigned again.
                RaisePropertyChanged(() => ContentState);
            }
        }

        /// <summary>
        /// Empty by default; subclasses override this and NoContentDescription to supply text for
        /// an empty content state.
        /// </summary>
        public virtual string NoContentTitle {
            get { return string.Empty; }
        }

        public virtual string NoContentDescription {
            get { return string.Empty; }
        }

        protected async Task ShowViewModelAsync<TViewModel>(IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
            where TViewModel : NMViewModel {
            // Each overload forwards to the same tracking service that this class notifies on a
            // view model's first appearance.
            await _showViewModelCompletionTrackingService.ShowViewModelAsync<TViewModel>(parameterBundle, presentationBundle, requestedBy);
        }

        protected async Task ShowViewModelAsync<TViewModel>(object parametersValueObject, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
            where TViewModel : NMViewModel {
            await _showViewModelCompletionTrackingService.ShowViewModelAsync<TViewModel>(parametersValueObject, presentationBundle, requestedBy);
        }

        protected async Task ShowViewModelAsync<TViewModel>(IDictionary<string, string> parameterValues, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
            where TViewModel : NMViewModel {
            await _showViewModelCompletionTrackingService.ShowViewModelAsync<TViewModel>(parameterValues, presentationBundle, requestedBy);
        }

        /// <summary>
        /// Actions requested before the user interface is ready are queued and run in request order
        /// once it is ready.
        /// </summary>
        protected void RequestUserInterfaceDependentAction(Action action) {
            if (IsUserInterfaceReady) {
                // Runs synchronously on the caller's thread when the UI is already ready.
                action.Invoke();
            }
            else {
                if (_pendingUserInterfaceDependentActions == null) {
                    _pendingUserInterfaceDependentActions = new List<Action>();
                }

                // Appended at the end, so if A and then B are requested before readiness, A runs
                // before B.
                _pendingUserInterfaceDependentActions.Add(action);
            }
        }

        private void ProcessPendingUserInterfaceDependentActionsIfNecessary() {
            if (_pendingUserInterfaceDependentActions != null) {
                foreach (var action in _pendingUserInterfaceDependentActions) {
                    action.Invoke();
                }

                // Cleared after running so each queued action runs only once.
                _pendingUserInterfaceDependentActions = null;
            }
        }

        private async Task InitializeInternetAvailability() {
            var isInternetConnectionAvailable = await _reachabilityService.IsInternetConnectionAvailableAsync();
            // The property is set before the hook runs, so overrides reading
            // IsInternetConnectionAvailable see the same value they are passed.
            IsInternetConnectionAvailable = isInternetConnectionAvailable;
            await OnInternetAvailabilityChanged(isInternetConnectionAvailable);
        }

        private void SubscribeForInternetConnectionAvailabilityChangedMessages() {
            if (_internetConnectionAvailabilityChangedToken == null) {
                _internetConnectionAvailabilityChangedToken = Messenger.Subscribe<NMInternetConnectionAvailabilityChangedMessage>(HandleInternetConnectionAvailabilityChangedMessage);
            }
        }

        private void UnsubscribeFromInternetConnectionAvailabilityChangedMessage() {
            if (_internetConnectionAvailabilityChangedToken != null) {
                Messenger.Unsubscribe<NMInternetConnectionAvailabilityChangedMessage>(_internetConnectionAvailabilityChangedToken);
                _internetConnectionAvailabilityChangedToken = null;
            }
        }

        private void HandleInternetConnectionAvailabilityChangedMessage(NMInternetConnectionAvailabilityChangedMessage message) {
            // Same order as the initial check: the property is updated first, then the hook is
            // called with the same value.
            IsInternetConnectionAvailable = message.IsConnected;
            // The returned task is not awaited, so exceptions from overrides are not observed
            // here.
            OnInternetAvailabilityChanged(message.IsConnected);
        }

        /// <summary>
        /// Overrides are called once after the initial check and on each connectivity change
        /// message.
        /// </summary>
        protected virtual Task OnInternetAvailabilityChanged(bool isInternetAvailable) {
            // The default finishes immediately and does nothing.
            return Task.FromResult(default(object));
        }
    }
}
