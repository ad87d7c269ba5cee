/*
 * Adapter for subscription package cells that fixes each cell's width. Every row uses the
 * SubscriptionPackageCell layout, and after base inflation, views of that layout get the width
 * passed in and a wrap-content height.
 */
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using QuasaDex.Core.Droid;
using MvvmCross.Binding.Droid.BindingContext;

namespace CydeRo.UI.Droid
{
    public class SubscriptionPackagesRecyclerViewAdapter
        : NMBaseRecyclerViewAdapter
    {
        /// <summary>
        /// Pixel width applied to every package cell; BuySubscriptionView computes it from the
        /// screen width.
        /// </summary>
        private int _subscriptionPackageItemWidthInPx;

        public SubscriptionPackagesRecyclerViewAdapter(int subscriptionPackageItemWidthInPx)
            : base()
        {
            _subscriptionPackageItemWidthInPx = subscriptionPackageItemWidthInPx;
        }

        protected override int GetItemViewTypeForSectionAndRow(int section, int row)
        {
            return Resource.Layout.SubscriptionPackageCell;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            var view = base.InflateViewForHolder(parent, viewType, bindingContext);

            // Views of any other type keep the layout params from base inflation.
            if (viewType == Resource.Layout.SubscriptionPackageCell)
            {
                view.LayoutParameters = new RecyclerView.LayoutParams(_subscriptionPackageItemWidthInPx, ViewGroup.LayoutParams.WrapContent);
            }

            return view;
        }

    }
}
