/*
 * Base activity that hosts view-model fragments on a navigation stack inside a content container,
 * with a toolbar on top. The toolbar and stack are built once, on the first OnStart rather than in
 * OnCreate, so subclasses must have set their content view by then. Each presented request becomes
 * one fragment transaction that may clear the stack, then pushes and commits. Back and the toolbar
 * Up button pop the stack while keeping its root fragment, and each stack change updates whether
 * Up is shown.
 */
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using System;
using Android.OS;
using Android.Views;

namespace QuasaDex.Core.Droid
{
    public abstract class NMNavigationActivity<TViewModel> : NMAppCompatActivity<TViewModel> where TViewModel : NMViewModel
    {
        #region Private variables

        /// <summary>
        /// Prevents rebuilding the views on later OnStart calls after the activity has been
        /// stopped.
        /// </summary>
        private bool _hasInitializedSupportingViews;
        private Toolbar _toolbar;
        private NMNavigationStack _navigationStack;

        protected abstract int ToolbarResourceId { get; }
        protected abstract int ContentContainerResourceId { get; }

        #endregion

        #region Properties

        protected Toolbar Toolbar
        {
            get { return _toolbar; }
        }

        protected virtual NMNavigationStackMode NavigationStackMode
        {
            get { return NMNavigationStackMode.AttachDetach; }
        }

        protected virtual bool CanPopNavigationStack
        {
            get { return _navigationStack.CanPopFragmentKeepingRootFragment; }
        }

        protected Fragment CurrentFragment
        {
            get { return _navigationStack.CurrentFragment; }
        }

        protected int NavigationStackCount
        {
            get { return _navigationStack.Count; }
        }

        protected NMNavigationStack NavigationStack
        {
            get { return _navigationStack; }
        }

        #endregion

        #region Initialization

        protected override void OnStart()
        {
            if (!_hasInitializedSupportingViews)
            {
                _hasInitializedSupportingViews = true;
                // Built before base.OnStart, which re-registers this activity as host and notifies
                // the view model, so the stack exists for any request shown from then on.
                InitializeSupportingViews();
            }
            base.OnStart();
        }

        protected virtual void InitializeSupportingViews()
        {
            InitializeSupportActionBar();
            InitializeNavigationStack();
        }

        private void InitializeSupportActionBar()
        {
            _toolbar = FindViewById<Toolbar>(ToolbarResourceId);
            SetSupportActionBar(_toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);  // First fragment in navigation stack does not have an 'up' action
        }

        private void InitializeNavigationStack()
        {
            _navigationStack = new NMNavigationStack(
                SupportFragmentManager,
                ContentContainerResourceId,
                NavigationStackMode
            );

            // Subscribed once here; subclasses react through the virtual OnNavigationStackChanged.
            _navigationStack.NavigationStackChanged += OnNavigationStackChanged;
        }

        #endregion

        #region Overrides

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            // Restored after base, so the stack is rebuilt from the bundle and Up visibility is
            // then recomputed from the restored stack.
            _navigationStack.OnRestoreSavedInstanceState(savedInstanceState);
            UpdateHomeAsUpIndicator();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            _navigationStack.OnSaveInstanceState(outState);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home is the id the toolbar's Up button reports once SetSupportActionBar has been
            // called.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnToolbarUpButtonPressed();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected virtual void OnToolbarUpButtonPressed()
        {
            PopNavigationStackIfPossible();
        }

        public override void OnBackPressed()
        {
            // Falls through to the default back behaviour, which finishes the activity, only when
            // the stack cannot pop.
            var handled = PopNavigationStackIfPossible();
            if (!handled)
            {
                base.OnBackPressed();
            }
        }

        protected bool PopNavigationStackIfPossible()
        {
            // When this reports false, nothing is popped and the caller gets false, which
            // OnBackPressed turns into the default back handling.
            if (_navigationStack.CanPopFragmentKeepingRootFragment)
            {
                _navigationStack.PopFragment(null, true);
                return true;
            }
            return false;
        }

        protected void PopNavigationStackToRootFragment()
        {
            _navigationStack.PopToRootFragment(null, true);
        }

        #endregion

        #region INMSupportFragmentHost implementation

        public override void ShowRequestImmediately(MvxViewModelRequest request, Fragment fragment)
        {
            // One transaction covers both the optional clear and the push, so they are committed
            // together.
            var fragmentTransaction = SupportFragmentManager.BeginTransaction();
            PrepareNavigationStackBeforeShowingRequest(_navigationStack, request, fragment, fragmentTransaction);
            _navigationStack.PushFragment(fragment, fragmentTransaction, true, null);
            fragmentTransaction.Commit();
        }

        public override bool CanCloseViewModel(IMvxViewModel viewModel)
        {
            // Only view models on the navigation stack can be closed - do not take root fragments (eg in a menu drawer activity) into account.
            return _navigationStack.CanPopFragment;
        }

        /// <summary>
        /// The viewModel argument is not used; the top fragment is popped.
        /// </summary>
        public override void CloseViewModel(IMvxViewModel viewModel)
        {
            _navigationStack.PopFragment(null, true);
        }

        protected virtual void PrepareNavigationStackBeforeShowingRequest(NMNavigationStack navigationStack, MvxViewModelRequest request, Fragment fragment, FragmentTransaction fragmentTransaction)
        {
            if (ShouldClearNavigationStackBeforeShowingRequest(request, fragment))
            {
                navigationStack.Clear(fragmentTransaction);
            }
        }

        /// <summary>
        /// False by default, so new requests stack on top; override it to make a request replace
        /// the whole stack.
        /// </summary>
        protected virtual bool ShouldClearNavigationStackBeforeShowingRequest(MvxViewModelRequest request, Fragment fragment)
        {
            return false;
        }

        #endregion

        #region Events

        /// <summary>
        /// By default this only refreshes whether the Up button is displayed.
        /// </summary>
        protected virtual void OnNavigationStackChanged(object sender, EventArgs e)
        {
            UpdateHomeAsUpIndicator();
        }

        private void UpdateHomeAsUpIndicator()
        {
            // Up is displayed exactly when the stack can pop while keeping its root.
            SupportActionBar.SetDisplayHomeAsUpEnabled(CanPopNavigationStack);
        }

        #endregion
    }
}
