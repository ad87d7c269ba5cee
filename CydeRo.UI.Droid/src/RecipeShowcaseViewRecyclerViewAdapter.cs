/*
 * Sectioned adapter for the recipe showcase. Each section has a title-and-button header, and its
 * rows are pager, large-recipe or small-quad containers. Each kind uses its layout id as its view
 * type. When a holder is inflated, the nested BindableViewPager of each container is set up once
 * and given a shared recycled-views pool, so page views are reused across rows. Inflation and
 * binding are both wrapped in Android trace sections named by GetViewTypeDescription, so they show
 * up in performance traces.
 */
using Android.Content;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using CydeRo.Core;
using Creuna.MonoDroid.PageHelper;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using QuasaDex.Core.Core;
using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
    public class RecipeShowcaseViewRecyclerViewAdapter :
        NMSectionedRecyclerViewAdapter<NMListSectionViewItem<ViewItem, TitleAndButtonHeaderViewItem>>
    {
        /// <summary>
        /// The large pool is shared by the pagers of pager containers and large containers. The
        /// small pool serves only small-quad containers.
        /// </summary>
        private readonly RecycledViewsContainer _recipeLargeViewItemRecycledViewsContainer;
        private readonly RecycledViewsContainer _recipeSmallContainerViewItemRecycledViewsContainer;

        public RecipeShowcaseViewRecyclerViewAdapter()
        {
            // The Context property resolves through MvvmCross here, so the Android globals must be
            // registered before this adapter is constructed.
            _recipeLargeViewItemRecycledViewsContainer =
                new RecycledViewsContainer(Context, Resource.Layout.inner_recycler_view_item_recipe_large, 6);
            _recipeSmallContainerViewItemRecycledViewsContainer =
                new RecycledViewsContainer(Context, Resource.Layout.inner_recycler_view_item_recipe_small_container, 6);
        }

        /// <summary>
        /// The application context is resolved again on every access and is not cached.
        /// </summary>
        private Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

        protected override int GetItemViewTypeForSectionHeader(int section)
        {
            return Resource.Layout.recycler_view_item_title_and_button;
        }

        /// <summary>
        /// Layout ids double as view types, which lets InflateViewForHolder compare viewType
        /// directly against layouts. The checks match exact generic types, and any other item falls
        /// back to EmptyView.
        /// </summary>
        protected override int GetItemViewTypeForSectionAndRow(int section, int row)
        {
            var item = GetItemForSectionAndRow(section, row);

            if (item is PagerContainerViewItem<ViewItem>)
            {
                return Resource.Layout.inner_recycler_view_item_pager_container;
            }

            if (item is RecipeLargeContainerViewItem<ViewItem>)
            {
                return Resource.Layout.inner_recycler_view_item_recipe_large_container;
            }

            if (item is RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem>)
            {
                return Resource.Layout.inner_recycler_view_item_recipe_small_quad_container;
            }

            return BindableSectionedMvxRecyclerAdapter.EmptyView;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // Each BeginSection is closed by the EndSection below, on the same thread.
            Android.OS.Trace.BeginSection("Inflating ViewHolder for " + GetViewTypeDescription(viewType));

            var itemView = base.InflateViewForHolder(parent, viewType, bindingContext);

            // Header and empty views get no extra setup after base inflation.
            if (viewType == Resource.Layout.inner_recycler_view_item_pager_container)
            {
                InitializeViewPagerForPagerContainerViewItem(itemView);
            }
            else if (viewType == Resource.Layout.inner_recycler_view_item_recipe_large_container)
            {
                InitializeViewPagerForRecipeLargeContainerViewItem(itemView);
            }
            else if (viewType == Resource.Layout.inner_recycler_view_item_recipe_small_quad_container)
            {
                InitializeViewPagerForRecipeSmallContainerViewItem(itemView);
            }

            Android.OS.Trace.EndSection();

            return itemView;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The view type is looked up only to label the trace section.
            var viewType = GetItemViewType(position);

            Android.OS.Trace.BeginSection("Binding ViewHolder for " + GetViewTypeDescription(viewType));

            base.OnBindViewHolder(holder, position);

            Android.OS.Trace.EndSection();
        }


        /// <summary>
        /// Maps a view type to a readable trace label and returns "Unknown" for any id not listed.
        /// </summary>
        private static string GetViewTypeDescription(int viewType)
        {
            if (viewType == Resource.Layout.inner_recycler_view_item_pager_container)
            {
                return nameof(PagerContainerViewItem<ViewItem>);
            }

            if (viewType == Resource.Layout.inner_recycler_view_item_recipe_large_container)
            {
                return nameof(RecipeLargeContainerViewItem<ViewItem>);
            }

            if (viewType == Resource.Layout.inner_recycler_view_item_recipe_small_quad_container)
            {
                return nameof(RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem>);
            }

            if (viewType == Resource.Layout.recycler_view_item_title_and_button)
            {
                return nameof(TitleAndButtonHeaderViewItem);
            }

            if (viewType == BindableSectionedMvxRecyclerAdapter.EmptyView)
            {
                return "EmptyView";
            }

            return "Unknown";
        }

        /// <summary>
        /// Only the pager container gets a page indicator. Its listener moves the active dot when a
        /// page is selected. An OffscreenPageLimit of 1 keeps one page on each side of the current
        /// page alive.
        /// </summary>
        private void InitializeViewPagerForPagerContainerViewItem(View itemView)
        {
            if (itemView is not null)
            {
                var pageIndicator = itemView.FindViewById<PageIndicator>(Resource.Id.pageIndicator);
                pageIndicator.DotDrawable = ContextCompat.GetDrawable(Context, Resource.Drawable.indicator_dot);
                pageIndicator.DotSpacing = 10;

                var viewPager = itemView.FindViewById<BindableViewPager>(Resource.Id.viewPager);
                viewPager.OffscreenPageLimit = 1;
                viewPager.RecycledViewsContainer = _recipeLargeViewItemRecycledViewsContainer;
                viewPager.AddOnPageChangeListener(new RecipeLargeContainerViewItemPageChangeListener(viewPager, pageIndicator));
            }
        }

        /// <summary>
        /// Large containers get padded pages through the transformer, with no indicator.
        /// </summary>
        private void InitializeViewPagerForRecipeLargeContainerViewItem(View itemView)
        {
            if (itemView is not null)
            {
                var viewPager = itemView.FindViewById<BindableViewPager>(Resource.Id.viewPager);
                viewPager.OffscreenPageLimit = 1;
                viewPager.RecycledViewsContainer = _recipeLargeViewItemRecycledViewsContainer;
                viewPager.SetPageTransformer(false, new ViewPagerViewTransformer(viewPager));
            }
        }

        /// <summary>
        /// Same setup as the large container, but it draws page views from the small pool.
        /// </summary>
        private void InitializeViewPagerForRecipeSmallContainerViewItem(View itemView)
        {
            if (itemView is not null)
            {
                var viewPager = itemView.FindViewById<BindableViewPager>(Resource.Id.viewPager);
                viewPager.OffscreenPageLimit = 1;
                viewPager.RecycledViewsContainer = _recipeSmallContainerViewItemRecycledViewsContainer;
                viewPager.SetPageTransformer(false, new ViewPagerViewTransformer(viewPager));
            }
        }
    }
}
