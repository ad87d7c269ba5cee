/*
 * Portrait activity that shows subscription packages as a horizontal list of bound cells. OnCreate
 * sets the layout, then the toolbar, then the list. Cell width and cell spacing both come from the
 * same dimension, so two cells and three gaps fill the screen width. The toolbar's up button
 * closes the screen through the view model's CloseCommand.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CydeRo.Core;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;

namespace CydeRo.UI.Droid
{
    [Activity(Theme = "@style/Theme.CydeRo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BuySubscriptionView
        : BBAppCompatActivity<BuySubscriptionViewModel>
    {
        /// <summary>
        /// Shared by the cell width calculation and the spacing decorator; changing one without the
        /// other breaks the two-cell fit.
        /// </summary>
        private const int GapBetweenSubscriptionPackageItemsResourceId = Resource.Dimension.largePlus;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.BuySubscriptionView);
            SetupToolbar();
            SetupRecyclerView();
        }

        private void SetupToolbar()
        {
            var toolBar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.ViewToolbar);
            SetSupportActionBar(toolBar);

            SupportActionBar.Title = ViewModel.Title;
            // The title is assigned to the action bar, but its display is turned off, so the bar
            // does not show it.
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
        }

        private void SetupRecyclerView()
        {
            // The registration pushes this activity's binding context for the block, so the
            // adapter created inside binds its cells against it.
            using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(this.BindingContext as IMvxAndroidBindingContext))
            {
                var recyclerView = FindViewById<MvxRecyclerView>(Resource.Id.SubscriptionPackagesRecyclerView);
                recyclerView.Adapter = new SubscriptionPackagesRecyclerViewAdapter(CalculateSubscriptionPackageItemWidthInPx());
                recyclerView.SetLayoutManager(new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false));
                recyclerView.AddItemDecoration(new SubscriptionPackageItemSpacingDecorator(this, GapBetweenSubscriptionPackageItemsResourceId));
            }
        }

        private int CalculateSubscriptionPackageItemWidthInPx()
        {
            var displayMetrics = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(displayMetrics);

            var screenWidthInPx = displayMetrics.WidthPixels;
            var itemSpacingInPx = this.Resources.GetDimensionPixelSize(GapBetweenSubscriptionPackageItemsResourceId);
            // Three gaps are taken off before halving: left of each cell plus right of the last.
            // For example, 1080 px wide with 24 px spacing gives (1080 - 72) / 2 = 504 px per
            // cell.
            var subscriptionPackageItemWidthInPx = (int)((screenWidthInPx - 3 * itemSpacingInPx) / 2.0);

            return subscriptionPackageItemWidthInPx;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Home is consumed here, so the view model handles closing.
                ViewModel.CloseCommand.Execute();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
