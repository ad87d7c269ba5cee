/*
 * Adds a NavigationView menu to the drawer activity. Choosing an item checks it unless a subclass
 * declines, optionally hides and detaches the current fragment, asks the subclass to show the
 * matching view model, and closes the drawer. The checked item id is kept in the saved-state
 * bundle and checked again on restore.
 */
using Android.OS;
using Android.Views;
using Google.Android.Material.Navigation;
using QuasaDex.Core.Core;

namespace QuasaDex.Core.Droid
{
    public abstract class NMNavigationViewMenuDrawerActivity<TViewModel> : NMMenuDrawerActivity<TViewModel> where TViewModel : NMViewModel
    {
        private const string SelectedMenuItemSavedStateKey = "SelectedMenuItemSavedStateKey";

        private NavigationView _navigationView;
        private int _selectedMenuItemId;

        protected abstract int NavigationViewResourceId { get; }
        protected abstract int InitiallySelectedMenuItemResourceId { get; }

        protected override void InitializeSupportingViews()
        {
            base.InitializeSupportingViews();
            InitializeNavigationView();
        }

        private void InitializeNavigationView()
        {
            _navigationView = FindViewById<NavigationView>(NavigationViewResourceId);
            _navigationView.NavigationItemSelected += OnNavigationItemSelected;

            // Applied on first start; a restored selection overrides it in OnRestoreInstanceState,
            // which Android calls afterwards.
            SetMenuItemChecked(InitiallySelectedMenuItemResourceId);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            _selectedMenuItemId = savedInstanceState.GetInt(SelectedMenuItemSavedStateKey);
            SetMenuItemChecked(_selectedMenuItemId);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt(SelectedMenuItemSavedStateKey, _selectedMenuItemId);
        }

        private void OnNavigationItemSelected(object sender,  NavigationView.NavigationItemSelectedEventArgs args)
        {
            if (ShouldHighlightSelectedMenuItem(args.MenuItem))
            {                
                args.MenuItem.SetChecked(true);
                _selectedMenuItemId = args.MenuItem.ItemId;
            }

            // Off by default; when enabled, the current fragment is hidden and detached before the
            // subclass shows the new view model.
            if (ShouldHideCurrentFragmentBeforeShowingViewModelForMenuItem(args.MenuItem))
            {
                NavigationStack.HideAndDetachCurrentFragment(true, null);
            }

            // The drawer is still open here, so requests that reach ShowRequest are queued by the
            // delay flag and run once the drawer has closed.
            ShowViewModelForMenuItem(args.MenuItem);

            CloseMenuDrawer();
        }

        protected virtual bool ShouldHighlightSelectedMenuItem(IMenuItem menuItem)
        {
            return true;
        }

        protected virtual bool ShouldHideCurrentFragmentBeforeShowingViewModelForMenuItem(IMenuItem menuItem)
        {
            return false;
        }

        private void SetMenuItemChecked(int menuItemResourceId)
        {
            // FindItem gives null for ids that are not in the menu, and those ids are ignored.
            var menuItem = _navigationView.Menu.FindItem(menuItemResourceId);
            if (menuItem != null)
            {
                menuItem.SetChecked(true);
            }
        }

        protected abstract void ShowViewModelForMenuItem(IMenuItem menuItem);
    }
}
