/*
 * GetItemViewType returns a layout resource id, and InflateViewForHolder inflates that id
 * directly, so each kind of item maps to exactly one layout.
 */
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using CydeRo.Core;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Search results in a grid: one cell per recipe, and the row that shows the next page
    /// loading.
    /// </summary>
    public class RecipeSearchResultsRecyclerViewAdapter : MvxRecyclerAdapter
    {
        private const int SearchGridColumns = 2;

        public GridLayoutManager GetSearchGridLayoutManager(AppCompatActivity activity)
        {
            return new GridLayoutManager(activity, SearchGridColumns);
        }

        public override int GetItemViewType(int position)
        {
            // Every item that is not the load-next-page item gets the recipe cell layout.
            return GetItem(position) is RecipeSearchLoadNextPageViewItem
                ? Resource.Layout.RecipeSearchLoadMoreResultsViewItem
                : Resource.Layout.RecipeSearchViewItem;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // False leaves attaching the view to the RecyclerView, which adds each holder's view
            // itself.
            return bindingContext.BindingInflate(viewType, parent, false);
        }
    }
}
