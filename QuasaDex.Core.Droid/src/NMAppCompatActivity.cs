/*
 * Base activity that acts as a fragment host for the custom presenter and ties its view model to
 * the activity lifecycle. It registers with the presenter in OnCreate and OnStart and unregisters
 * in OnStop. Requests handed to ShowRequest are queued in a dictionary while the delay flag is
 * set, which holds from construction until OnPostCreate flushes them through
 * ShowRequestImmediately. Subclasses do the actual fragment handling by overriding the host
 * methods. Activity results and permission results are republished on the MvvmCross messenger.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Core.Core;

namespace QuasaDex.Core.Droid
{
    public abstract class NMAppCompatActivity : NMMvxAppCompatActivity, INMSupportFragmentHost
    {
        #region Private variables

        private const string LogTag = "NMAppCompatActivity";

        /// <summary>
        /// Starts true so that requests arriving before OnPostCreate are queued; subclasses can set
        /// it again through ShouldDelayIncomingViewModelRequests.
        /// </summary>
        private bool _shouldDelayIncomingViewModelRequests = true;
        /// <summary>
        /// Queued requests with their fragments, keyed by request, so an equal request queued twice
        /// keeps only the latest fragment.
        /// </summary>
        private IDictionary<MvxViewModelRequest, Fragment> _pendingRequests = new Dictionary<MvxViewModelRequest, Fragment>();

        #endregion

        #region Properties

        public new NMViewModel ViewModel
        {
            get { return (NMViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        protected bool ShouldDelayIncomingViewModelRequests
        {
            get { return _shouldDelayIncomingViewModelRequests; }
            set { _shouldDelayIncomingViewModelRequests = value; }
        }

        #endregion

        #region Overrides

        protected override void OnCreate(Bundle bundle)
        {
            // Registered before base.OnCreate so the presenter can already route requests raised
            // during creation to this activity, where the delay flag queues them.
            RegisterAsHost();
            base.OnCreate(bundle);
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Queued requests run only after creation has fully finished and the base post-create
            // work is done.
            ExecutePendingViewModelRequests();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnStart()
        {
            base.OnStart();

            RegisterAsHost();
            // Assumes a view model has been set by now; the appear notification comes after host
            // registration.
            ViewModel.OnViewModelWillAppear();
        }

        protected override void OnStop()
        {
            base.OnStop();

            ViewModel.OnViewModelWillDisappear();
            // The view model is notified before the host unregisters, which is OnStart's order in
            // reverse.
            UnregisterAsHost();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion

        #region Host registration

        private void RegisterAsHost()
        {
            var presenter = global::MvvmCross.Platform.Mvx.Resolve<INMSupportFragmentHostsSupportingPresenter>();
            presenter.RegisterHost(this);
        }

        private void UnregisterAsHost()
        {
            var presenter = global::MvvmCross.Platform.Mvx.Resolve<INMSupportFragmentHostsSupportingPresenter>();
            presenter.UnregisterHost(this);
        }

        #endregion

        #region Pending view model requests

        protected void ExecutePendingViewModelRequests()
        {
            // The flag is cleared first, so any request arriving from now on goes straight to
            // ShowRequestImmediately instead of back into the queue.
            _shouldDelayIncomingViewModelRequests = false;

            foreach (var request in _pendingRequests.Keys)
            {
                var fragment = _pendingRequests[request];
                ShowRequestImmediately(request, fragment);
            }

            // The dictionary is emptied after the loop because changing it while enumerating its
            // keys would throw.
            _pendingRequests.Clear();
        }

        #endregion

        #region INMSupportFragmentHost implementation

        public virtual bool CanShowRequest(MvxViewModelRequest request)
        {
            return false;
        }

        public virtual bool ShowCachedFragmentIfAvailable(MvxViewModelRequest request)
        {
            return false;
        }

        public virtual void ShowRequest(MvxViewModelRequest request, Fragment fragment)
        {
            if (_shouldDelayIncomingViewModelRequests)
            {
                _pendingRequests[request] = fragment;
                return;
            }

            ShowRequestImmediately(request, fragment);
        }

        public virtual void ShowRequestImmediately(MvxViewModelRequest request, Fragment fragment)
        {
            // Override in sub class
        }

        public virtual bool CanCloseViewModel(IMvxViewModel viewModel)
        {
            return false;
        }

        public virtual void CloseViewModel(IMvxViewModel viewModel)
        {
            // Override in sub class
        }

        #endregion

        #region Activity result

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Results are broadcast on the messenger with this activity as sender, so subscribers
            // can match on requestCode.
            var message = new NMActivityResultMessage(this, requestCode, resultCode, data);
            var messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
            messenger.Publish(message);
        }

        #endregion

        #region Runtime permission

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            var message = new NMPermissionRequestResultMessage(this, requestCode, permissions, grantResults);
            var messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
            messenger.Publish(message);
        }

        #endregion
    }

    public abstract class NMAppCompatActivity<TViewModel> : NMAppCompatActivity where TViewModel : NMViewModel
    {
        public new TViewModel ViewModel
        {
            // The cast throws InvalidCastException if the bound view model is an NMViewModel of
            // another type.
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
