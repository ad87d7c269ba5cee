/*
 * Runs a portrait cooking-mode screen that pages through recipe steps in a ViewPager and shows a
 * horizontal list of step numbers beside it. Step pages arrive as view model requests:
 * CanShowRequest accepts only step page requests, and ShowRequestImmediately appends each one as a
 * fragment page to the pager's adapter. The selected page is kept in step both ways. A swipe runs
 * SelectPageIndexCommand on the view model, and a change to the view model's SelectedPageIndex
 * moves the pager and scrolls the number list. SetUp must run after SetContentView, and widget
 * lookup must come before binding, because the bound action reads the pager and the list fields.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using CydeRo.Core;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.RecyclerView;
using QuasaDex.Core.Droid;
using ViewPager = AndroidX.ViewPager.Widget.ViewPager;
using static AndroidX.ViewPager.Widget.ViewPager;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Portrait only; the toolbar's home button shows a cross icon and closes the screen through
    /// the view model.
    /// </summary>
    [Activity(Theme = "@style/Theme.CydeRo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RecipeCookingModeView : BBAppCompatActivity<RecipeCookingModeViewModel>
    {
        /// <summary>
        /// Created in InflateWidgets; later steps read it without a null check, so it must exist
        /// before bindings apply or pages are added.
        /// </summary>
        ViewPager _stepPager;
        MvxRecyclerView _stepNumRecyclerView;
        LinearLayoutManager _stepNumRvLayoutManager;
        /// <summary>
        /// Receives one fragment page per accepted request, in the order the requests arrive.
        /// </summary>
        NMRequestBasedSupportFragmentPagerAdapter _stepsAdapter;
       
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must be set before SetUp, because every FindViewById in SetUp searches
            // this layout.
            SetContentView(Resource.Layout.recipe_cooking_mode_view);

            SetUp();
        }

        public override bool CanShowRequest(MvxViewModelRequest request)
        {
            // Any other view model type is left to the base presentation logic.
            return request.ViewModelType == typeof(RecipeCookingStepPageViewModel);
        }

        public override void ShowRequestImmediately(MvxViewModelRequest request, AndroidX.Fragment.App.Fragment fragment)
        {
            // Each call adds a new page and never replaces one, so the page order follows the
            // order of the requests.
            _stepsAdapter.AddPageForRequest(request, fragment, "Title: " + request.ViewModelType);
        }

        #region Set up

        private void SetUp()
        {
            SetToolbar();
            // CreateBindings runs last because its action uses the pager and the list that
            // InflateWidgets assigns.
            SetStatusBarColor(Resource.Color.custom_white);
            InflateWidgets();
            CreateBindings();
        }

        void SetToolbar()
        {
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetHomeAsUpIndicator(AndroidX.Core.Content.ContextCompat.GetDrawable(this, Resource.Drawable.icon_base_cross));
        }

        private void InflateWidgets()
        {
            _stepPager = FindViewById<ViewPager>(Resource.Id.recipe_cooking_mode_view_Paging);
            // Side padding with ClipToPadding off lets the neighbouring pages show at the edges,
            // and PageMargin sets the gap between pages.
            _stepPager.SetClipToPadding(false);
            _stepPager.SetPadding((int)Resources.GetDimension(Resource.Dimension.recipe_cooking_mode_view_pager_padding), 0, (int)Resources.GetDimension(Resource.Dimension.recipe_cooking_mode_view_pager_padding), 0);
            _stepPager.PageMargin = (int)Resources.GetDimension(Resource.Dimension.recipe_cooking_mode_view_pager_page_margin);

            _stepsAdapter = new NMRequestBasedSupportFragmentPagerAdapter(SupportFragmentManager);
            _stepPager.Adapter = _stepsAdapter;

            // Subscribed after the adapter is attached; a swipe reports its new position to the
            // view model through OnPageSelected.
            _stepPager.PageSelected += OnPageSelected;

            _stepNumRecyclerView = FindViewById<MvxRecyclerView>(Resource.Id.recipe_cooking_mode_view_step_recycler_view);
            _stepNumRvLayoutManager = new LinearLayoutManager(this, AndroidX.RecyclerView.Widget.RecyclerView.Horizontal, false);
            _stepNumRecyclerView.SetLayoutManager(_stepNumRvLayoutManager);
        }

        void CreateBindings()
        {
            Action<object> onPageSelect = (obj) => {
                // Negative or non-integer values are ignored, so the view model can clear the
                // selection without moving the pager.
                if (obj is int pageIndex && pageIndex >= 0)
                {
                    // Skips the animated move when the pager already shows that page, for example
                    // when the value came back from a swipe.
                    if (_stepPager.CurrentItem != pageIndex)
                    {
                        _stepPager?.SetCurrentItem(pageIndex, true);
                    }
                    // Posting waits until the list has processed pending layout, so its visible
                    // item positions are current when they are checked.
                    _stepNumRecyclerView.Post(() => {
                            SmoothScrollToPageIndexIfNecessary(pageIndex);
                        }
                    );
                }
            };

            var set = this.CreateBindingSet<RecipeCookingModeView, RecipeCookingModeViewModel>();
            // The binding target is the action itself, so each SelectedPageIndex change calls
            // onPageSelect with the new value.
            set.Bind(onPageSelect).For("Object").To(vm => vm.SelectedPageIndex);
            set.Apply();
        }

        #endregion


        void OnPageSelected(object sender, PageSelectedEventArgs e)
        {
            ViewModel?.SelectPageIndexCommand.Execute(e.Position);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Returning true marks the cross icon's tap as handled, so the base class does not
                // process it too.
                ViewModel.CloseCommand.Execute();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        void SmoothScrollToPageIndexIfNecessary(int pageIndex)
        {
            // The posted callback can run after the activity starts closing; in that case it skips
            // scrolling.
            if (IsDestroyed || IsFinishing)
            {
                return;
            }

            var firstVisiblePosition = _stepNumRvLayoutManager.FindFirstCompletelyVisibleItemPosition();
            var lastVisiblePosition = _stepNumRvLayoutManager.FindLastCompletelyVisibleItemPosition();
            // Scrolls only when the step number is not fully visible. For example, with items 2–5
            // fully shown, page 7 scrolls and page 3 does not. When no item is fully visible the
            // positions are -1, so any page index of 0 or more triggers a scroll.
            if (pageIndex < firstVisiblePosition || pageIndex > lastVisiblePosition)
            {
                _stepNumRecyclerView.SmoothScrollToPosition(pageIndex);
            }
        }

    }
}
