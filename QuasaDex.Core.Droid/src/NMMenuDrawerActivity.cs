/*
 * Adds a side drawer to the navigation activity by wiring a DrawerLayout and an
 * ActionBarDrawerToggle to the toolbar once the supporting views are built on first start. The
 * toggle's icon is animated between burger and up arrow as the navigation stack grows to two
 * entries or shrinks back. Its enabled state, custom up icon and last stack count are kept through
 * the saved-state bundle. While the drawer is open, incoming view-model requests are held by the
 * base activity's delay flag and run when the drawer closes.
 */
using System;
using Android.Animation;
using Android.OS;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Views.Animations;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using QuasaDex.Core.Core;

namespace QuasaDex.Core.Droid
{
    /// <summary>
    /// The base activity of menu drawer activity.
    /// </summary>
    public abstract class NMMenuDrawerActivity<TViewModel> : NMNavigationActivity<TViewModel>, View.IOnClickListener where TViewModel : NMViewModel
    {
        // Saved instance state keys:
        private const string MenuDrawerIndicatorEnabledSavedStateKey = "MenuDrawerIndicatorEnabledSavedStateKey";
        private const string CustomHomeAsUpIndicatorResourceIdSavedStateKey = "CustomHomeAsUpIndicatorSavedStateKey";
        private const string PreviousNavigationStackCountSavedStateKey = "PreviousNavigationStackCountSavedStateKey";

        // Private variables
        private bool _menuDrawerIndicatorEnabled = true;
        private DrawerLayout _menuDrawer;
        private ActionBarDrawerToggle _menuDrawerActionBarToggle;
        private int _customHomeAsUpIndicatorResourceId;
        /// <summary>
        /// Stack count seen at the previous change; it is compared with the new count to decide
        /// which animation to run.
        /// </summary>
        private int _previousNavigationStackCount;

        protected abstract int MenuDrawerResourceId { get; }
        protected abstract int OpenMenuDrawerAccessibilityDescriptionResourceId { get; }
        protected abstract int CloseMenuDrawerAccessibilityDescriptionResourceId { get; }

        protected ActionBarDrawerToggle MenuDrawerActionBarToggle
        {
            get { return _menuDrawerActionBarToggle; }
        }

        protected bool MenuDrawerIndicatorEnabled
        {
            get
            {
                return _menuDrawerIndicatorEnabled;
            }
            set
            {
                _menuDrawerIndicatorEnabled = value;
                // The value is stored even before the toggle exists, and InitializeMenuDrawer
                // applies it once the toggle is created.
                if (_menuDrawerActionBarToggle != null)
                {
                    _menuDrawerActionBarToggle.DrawerIndicatorEnabled = _menuDrawerIndicatorEnabled;
                }
            }
        }

        protected int CustomHomeAsUpIndicatorResourceId
        {
            get
            {
                return _customHomeAsUpIndicatorResourceId;
            }
            set
            {
                _customHomeAsUpIndicatorResourceId = value;
                // Only pushed to the toggle once it exists; otherwise the value is picked up when
                // InitializeMenuDrawer calls UpdateHomeAsUpIndicator.
                if (_menuDrawerActionBarToggle != null)
                {
                    UpdateHomeAsUpIndicator();
                }
            }
        }

        #region Initialization

        protected override void InitializeSupportingViews()
        {
            base.InitializeSupportingViews();
            InitializeMenuDrawer();
        }

        private void InitializeMenuDrawer()
        {
            _menuDrawer = FindViewById<DrawerLayout>(MenuDrawerResourceId);
            _menuDrawerActionBarToggle = new ActionBarDrawerToggle(
                this,
                _menuDrawer,
                Toolbar,
                OpenMenuDrawerAccessibilityDescriptionResourceId,
                CloseMenuDrawerAccessibilityDescriptionResourceId);
            // The toggle calls OnClick when the toolbar's navigation button is tapped while the
            // drawer indicator is disabled, which is how the up arrow navigates back.
            _menuDrawerActionBarToggle.ToolbarNavigationClickListener = this;
            UpdateHomeAsUpIndicator();
            // Drawer events are forwarded to the toggle by hand in the handlers below, because the
            // toggle is not added as a drawer listener here.
            _menuDrawer.DrawerClosed += OnDrawerClosed;
            _menuDrawer.DrawerOpened += OnDrawerOpened;
            _menuDrawer.DrawerSlide += OnDrawerSlide;
            _menuDrawer.DrawerStateChanged += OnDrawerStateChanged;
            _menuDrawerActionBarToggle.DrawerIndicatorEnabled = MenuDrawerIndicatorEnabled;
        }

        private void UpdateHomeAsUpIndicator()
        {
            // 0 is the field's default and what a missing bundle value reads as, and it means no
            // custom icon was set.
            if (_customHomeAsUpIndicatorResourceId == 0)
            {
                _menuDrawerActionBarToggle.SetHomeAsUpIndicator(Resource.Drawable.ic_arrow_back_white_24dp);
            }
            else
            {
                _menuDrawerActionBarToggle.SetHomeAsUpIndicator(_customHomeAsUpIndicatorResourceId);
            }
        }

        #endregion

        #region Overrides

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            // Runs after the drawer was built in OnStart, so these setters reach the toggle
            // immediately.
            MenuDrawerIndicatorEnabled = savedInstanceState.GetBoolean(MenuDrawerIndicatorEnabledSavedStateKey);
            CustomHomeAsUpIndicatorResourceId = savedInstanceState.GetInt(CustomHomeAsUpIndicatorResourceIdSavedStateKey);
            _previousNavigationStackCount = savedInstanceState.GetInt(PreviousNavigationStackCountSavedStateKey);
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // SyncState after restoring brings the toggle's icon in line with the drawer's current
            // open or closed state.
            _menuDrawerActionBarToggle.SyncState();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutBoolean(MenuDrawerIndicatorEnabledSavedStateKey, _menuDrawerIndicatorEnabled);
            outState.PutInt(CustomHomeAsUpIndicatorResourceIdSavedStateKey, _customHomeAsUpIndicatorResourceId);
            outState.PutInt(PreviousNavigationStackCountSavedStateKey, _previousNavigationStackCount);
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            _menuDrawerActionBarToggle.OnConfigurationChanged(newConfig);
        }

        #endregion

        #region Methods

        protected bool IsMenuDrawerOpen
        {
            // Returns false before the drawer is built, and only the drawer on the start edge is
            // checked.
            get { return _menuDrawer != null && _menuDrawer.IsDrawerOpen((int)GravityFlags.Start); }
        }

        protected void CloseMenuDrawer()
        {
            if (IsMenuDrawerOpen)
            {
                _menuDrawer.CloseDrawers();
            }
        }

        protected virtual void OnMenuDrawerOpened()
        {
        }

        protected virtual void OnMenuDrawerClosed()
        {
        }

        #endregion

        #region Events

        private void OnDrawerClosed(object sender, DrawerLayout.DrawerClosedEventArgs e)
        {
            _menuDrawerActionBarToggle.OnDrawerClosed(e.DrawerView);
            // Runs before the subclass hook, so requests queued while the drawer was open are
            // shown as soon as it closes.
            ExecutePendingViewModelRequests();
            OnMenuDrawerClosed();
        }

        private void OnDrawerOpened(object sender, DrawerLayout.DrawerOpenedEventArgs e)
        {
            _menuDrawerActionBarToggle.OnDrawerOpened(e.DrawerView);

            // Disable incoming request from the view model as soon the user opens the drawer - the user will be able to select a new 
            // view model and that view model will be able to issue new requests again. Pending view model requests will be executed
            // when the drawer is closed again.
            ShouldDelayIncomingViewModelRequests = true;

            OnMenuDrawerOpened();
        }

        private void OnDrawerSlide(object sender, DrawerLayout.DrawerSlideEventArgs e)
        {
            _menuDrawerActionBarToggle.OnDrawerSlide(e.DrawerView, e.SlideOffset);
        }

        private void OnDrawerStateChanged(object sender, DrawerLayout.DrawerStateChangedEventArgs e)
        {
            _menuDrawerActionBarToggle.OnDrawerStateChanged(e.NewState);
        }

        /// <summary>
        /// Invoked by the toggle for toolbar navigation clicks and handled like the Up button.
        /// </summary>
        public void OnClick(View v)
        {
            OnToolbarUpButtonPressed();
        }

        /// <summary>
        /// Traces: going from 1 to 2 animates to the up arrow; 2 to 1 and 2 to 0 animate to the
        /// burger; 3 to 2 and 1 to 0 animate nothing, as neither branch matches.
        /// </summary>
        protected override void OnNavigationStackChanged(object sender, EventArgs e)
        {
            // From 1..0 or 2..1
            if ((NavigationStackCount <= 1) && (_previousNavigationStackCount > NavigationStackCount) && (_previousNavigationStackCount > 1))
            {
                AnimateDrawerIndicatorToState(MenuDrawerToggleState.BurgerMenu);
            }
            else if ((NavigationStackCount == 2) && (_previousNavigationStackCount < NavigationStackCount))
            {
                AnimateDrawerIndicatorToState(MenuDrawerToggleState.UpArrow);
            }
            // Recorded after the checks so the next change compares against this count.
            _previousNavigationStackCount = NavigationStackCount;
        }

        #endregion

        #region Support Action Bar

        private enum MenuDrawerToggleState
        {
            BurgerMenu,
            UpArrow
        }

        /// <summary>
        /// Drives the toggle's icon morph by feeding 300 ms of decelerating offsets to
        /// OnDrawerSlide, where 0 draws the burger and 1 the up arrow.
        /// </summary>
        private void AnimateDrawerIndicatorToState(MenuDrawerToggleState state)
        {
            ValueAnimator animator;
            if (state == MenuDrawerToggleState.BurgerMenu)
            {
                // [1, 0] -> drawerIndicatorOffset goes from 1 -> 0 (Up arrow -> Burger menu)
                animator = ValueAnimator.OfFloat(1, 0);
                // Enabled at the start when going back to the burger, so the drawer indicator is
                // visible while it morphs.
                animator.AnimationStart += (sender, e) =>
                {
                    MenuDrawerIndicatorEnabled = !CanPopNavigationStack;
                };
            }
            else
            {
                // [0, 1] -> drawerIndicatorOffset goes from 0 -> 1 (Burger menu -> Up arrow)
                animator = ValueAnimator.OfFloat(0, 1);
                // Updated only at the end when going to the up arrow, so the drawer indicator
                // stays visible for the whole morph before the toolbar switches to the plain up
                // icon.
                animator.AnimationEnd += (sender, e) =>
                {
                    MenuDrawerIndicatorEnabled = !CanPopNavigationStack;
                };
            }
            animator.Update += (sender, e) =>
            {
                var indicatorOffsetObject = e.Animation.AnimatedValue as Java.Lang.Float;
                _menuDrawerActionBarToggle.OnDrawerSlide(_menuDrawer, indicatorOffsetObject.FloatValue());
            };

            animator.SetInterpolator(new DecelerateInterpolator());
            animator.SetDuration(300);
            animator.Start();
        }

        #endregion
    }
}
