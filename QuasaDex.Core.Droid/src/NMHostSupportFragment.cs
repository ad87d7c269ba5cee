/*
 * A base fragment that can host child view model presentations. It registers with the
 * fragment-hosts presenter while started, so the presenter may route requests to it. Requests that
 * arrive before OnActivityCreated are queued and replayed once the activity exists. Start, stop
 * and hidden-state changes become paired OnShown and OnHidden calls, which forward to the view
 * model's appear and disappear hooks. The INMSupportFragmentHost members accept nothing by
 * default, so subclasses must override them to take requests.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Droid.Views;
using AndroidX.Fragment.App;
using Android.OS;
using QuasaDex.Core.Droid.Fragging;
using QuasaDex.Core.Core;

namespace QuasaDex.Core.Droid
{
    [MvxOwnedViewModelFragmentAttribute]
    public class NMHostSupportFragment : NMSupportFragment, INMSupportFragmentHost
    {
        const string LogTag = nameof(NMHostSupportFragment);

        const string IsVisibleSavedStateKey = nameof(IsVisibleSavedStateKey);

        /// <summary>
        /// Restored from saved state. If the fragment was hidden before recreation, OnStart does
        /// not report it as shown; OnHiddenChanged does that when it is revealed.
        /// </summary>
        bool _wasFragmentVisibleBeforeDestroy = true;

        /// <summary>
        /// Makes appear and disappear calls strictly alternate. For example, OnStart followed by an
        /// unhide gives one appear, not two.
        /// </summary>
        bool _isShown;

        bool _shouldDelayIncomingViewModelRequests = true;

        /// <summary>
        /// Keyed by request, so a repeated request before the flush replaces the earlier fragment
        /// instead of showing twice.
        /// </summary>
        IDictionary<MvxViewModelRequest, Fragment> _pendingRequests = new Dictionary<MvxViewModelRequest, Fragment>();

        protected bool ShouldDelayIncomingViewModelRequests
        {
            get
            {
                return _shouldDelayIncomingViewModelRequests;
            }
            set
            {
                _shouldDelayIncomingViewModelRequests = value;
            }
        }

        #region Overrides

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Registering before base.OnCreate lets the presenter route requests made during
            // creation. ShowRequest queues them until OnActivityCreated.
            RegisterAsHost();

            if (savedInstanceState == null)
            {
                // On a fresh creation, the cached single-instance view model for this fragment's
                // type is cleared before base.OnCreate runs.
                RemoveViewModelFromCacheIfNecessary();
            }
            else
            {
                _wasFragmentVisibleBeforeDestroy = savedInstanceState.GetBoolean(IsVisibleSavedStateKey);
            }

            base.OnCreate(savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // From here on, ShowRequest shows requests directly instead of queuing them.
            ExecutePendingViewModelRequests();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Saved so that a recreated fragment knows whether to report itself shown on its next
            // start.
            outState.PutBoolean(IsVisibleSavedStateKey, IsVisible);
        }

        public override void OnStart()
        {
            // Registers again on every start because OnStop unregisters. RegisterHost ignores
            // duplicates, so the earlier call in OnCreate is harmless.
            RegisterAsHost();

            base.OnStart();

            if (_wasFragmentVisibleBeforeDestroy)
            {
                NotifyOnShown();
            }
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);

            // Keeps the saved visibility in step with hide and show, so later starts respect it.
            _wasFragmentVisibleBeforeDestroy = !hidden;

            if (hidden)
            {
                NotifyOnHidden();
            }
            else
            {
                NotifyOnShown();
            }
        }

        public override void OnStop()
        {
            base.OnStop();

            UnregisterAsHost();
            // After stopping, the presenter no longer offers requests to this fragment.
            NotifyOnHidden();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        void NotifyOnShown()
        {
            if (!_isShown)
            {
                _isShown = true;
                OnShown();
            }
        }

        void NotifyOnHidden()
        {
            if (_isShown)
            {
                _isShown = false;
                OnHidden();
            }
        }

        public override void OnShown()
        {
            ViewModel.OnViewModelWillAppear();
        }

        public override void OnHidden()
        {
            ViewModel.OnViewModelWillDisappear();
        }

        #endregion

        #region Private methods

        void RegisterAsHost()
        {
            var presenter = Mvx.Resolve<INMSupportFragmentHostsSupportingPresenter>();
            presenter.RegisterHost(this);
        }

        void UnregisterAsHost()
        {
            var presenter = Mvx.Resolve<INMSupportFragmentHostsSupportingPresenter>();
            presenter.UnregisterHost(this);
        }

        protected void ExecutePendingViewModelRequests()
        {
            _shouldDelayIncomingViewModelRequests = false;

            // Dictionary enumeration order is not guaranteed, so queued requests are not
            // necessarily replayed in arrival order.
            foreach (var request in _pendingRequests.Keys)
            {
                var fragment = _pendingRequests[request];
                ShowRequestImmediately(request, fragment);
            }

            _pendingRequests.Clear();
        }

        void RemoveViewModelFromCacheIfNecessary()
        {
            var typeFinder = Mvx.Resolve<MvvmCross.Core.ViewModels.IMvxViewModelTypeFinder>();
            var type = typeFinder.FindTypeOrNull(GetType());

            IMvxMultipleViewModelCache viewModelCache = Mvx.Resolve<IMvxMultipleViewModelCache>();
            // Clears the entry for this fragment's view model type under the "singleInstanceCache"
            // key.
            viewModelCache.GetAndClear(type, "singleInstanceCache");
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

        public virtual void ShowRequest(
            MvxViewModelRequest request,
            Fragment fragment)
        {
            // Requests are stored until ExecutePendingViewModelRequests runs. A subclass that sets
            // ShouldDelayIncomingViewModelRequests back to true resumes queuing.
            if (_shouldDelayIncomingViewModelRequests)
            {
                _pendingRequests[request] = fragment;
                return;
            }

            ShowRequestImmediately(request, fragment);
        }

        public virtual void ShowRequestImmediately(
            MvxViewModelRequest request,
            Fragment fragment)
        {
            // do nothing
        }

        public virtual bool CanCloseViewModel(IMvxViewModel viewModel)
        {
            return false;
        }

        public virtual void CloseViewModel(IMvxViewModel viewModel)
        {
            // do nothing
        }

        #endregion
    }

    public abstract class NMHostSupportFragment<TViewModel> : NMHostSupportFragment where TViewModel : NMViewModel
    {
        public new TViewModel ViewModel
        {
            get
            {
                // The cast throws if a view model of another type was assigned through the base
                // property.
                return (TViewModel) base.ViewModel;
            }
            set
            {
                base.ViewModel = value;
            }
        }
    }
}
