using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.Fragment.App;
using CydeRo.Core;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// The app's main screen, for BBRootViewModel: the toolbar, the recipe search bar and the tab
    /// screens. Every view model whose view is a fragment is shown here on the navigation stack. A
    /// tab's fragment is kept: choosing the tab again clears the stack down to it.
    /// </summary>
    [Activity(Theme = "@style/Theme.CydeRo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BBRootView
        : BBNavigationActivity<BBRootViewModel>, IToolbarProvidingActivity, IToolbarChangingColorActivity, IRecipeSearchViewSearchBarActivity
    {
        /// <summary>
        /// The tab screens, in the order of BBRootViewModel's tab indices.
        /// </summary>
        private static readonly Type[] TabViewModelTypes =
        {
            typeof(TodayViewModel), typeof(RecipeSearchViewModel), typeof(CookbookViewModel), typeof(ProfileViewModel)
        };

        private readonly IDictionary<Type, Fragment> _tabFragments = new Dictionary<Type, Fragment>();

        protected override int ToolbarResourceId => Resource.Id.toolbar;

        protected override int ContentContainerResourceId => Resource.Id.content_frame;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.BBRootView);
            Mvx.Resolve<IMvxAndroidViewPresenter>().AddPresentationHintHandler<SwitchTabPresentationHint>(SwitchTab);
        }

        /// <summary>
        /// A tab switch asked for by a link or a screen: the tab is chosen as a tap on it would.
        /// </summary>
        private bool SwitchTab(SwitchTabPresentationHint hint)
        {
            var tabCommands = new[]
            {
                ViewModel.ShowTodayViewModelCommand, ViewModel.ShowRecipeSearchViewModelCommand,
                ViewModel.ShowCookbookViewModelCommand, ViewModel.ShowProfileViewModelCommand
            };
            tabCommands[hint.TargetTabIndex].Execute(null);
            return true;
        }

        public override bool CanShowRequest(MvxViewModelRequest request)
        {
            var viewType = Mvx.Resolve<IMvxViewsContainer>().GetViewType(request.ViewModelType);
            return viewType != null && typeof(Fragment).IsAssignableFrom(viewType);
        }

        public override bool ShowCachedFragmentIfAvailable(MvxViewModelRequest request)
        {
            if (!_tabFragments.TryGetValue(request.ViewModelType, out var tabFragment))
            {
                return false;
            }

            ShowTab(tabFragment);
            return true;
        }

        /// <summary>
        /// The start asks for every tab at once: the first becomes the shown tab, and the others
        /// are kept until their tab is chosen.
        /// </summary>
        public override void ShowRequestImmediately(MvxViewModelRequest request, Fragment fragment)
        {
            if (Array.IndexOf(TabViewModelTypes, request.ViewModelType) < 0)
            {
                base.ShowRequestImmediately(request, fragment);
                return;
            }

            var isFirstTab = _tabFragments.Count == 0;
            _tabFragments[request.ViewModelType] = fragment;
            if (isFirstTab)
            {
                ShowTab(fragment);
            }
        }

        private void ShowTab(Fragment tabFragment)
        {
            // Choosing the tab that is already the only screen changes nothing.
            if (NavigationStackCount == 1 && CurrentFragment == tabFragment)
            {
                return;
            }

            var fragmentTransaction = SupportFragmentManager.BeginTransaction();
            NavigationStack.Clear(fragmentTransaction);
            NavigationStack.PushFragment(tabFragment, fragmentTransaction, false, null);
            fragmentTransaction.Commit();
        }

        #region IToolbarProvidingActivity, IToolbarChangingColorActivity (SetStatusBarColor is inherited)

        public void SetTitle(string title)
        {
            SupportActionBar.Title = title;
        }

        public void ShowHomeAsUp(bool show)
        {
            SupportActionBar.SetDisplayHomeAsUpEnabled(show);
        }

        public void SetToolBarColor(int resourceId)
        {
            // As with the status bar, a zero or negative id keeps the current colour.
            if (resourceId > 0)
            {
                Toolbar.SetBackgroundColor(ColorUtils.GetColor(this, resourceId));
            }
        }

        #endregion

        public void StartRecipeSearchSearchBarEditing()
        {
            var searchBar = FindViewById<EditText>(Resource.Id.recipeSearchBarEditText);
            searchBar.RequestFocus();
            searchBar.OpenSoftKeyboard();
        }
    }
}
