/*
 * RecyclerView decoration that spaces subscription package cells in a horizontal list. Row cells
 * get the spacing on their left, and the cell treated as last also gets it on the right. Positions
 * the adapter reports as section headers or footers get no extra offset.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
    public class SubscriptionPackageItemSpacingDecorator
        : RecyclerView.ItemDecoration
    {
        private int _itemSpacingInPx;

        public SubscriptionPackageItemSpacingDecorator(int itemSpacingInPx)
        {
            _itemSpacingInPx = itemSpacingInPx;
        }

        public SubscriptionPackageItemSpacingDecorator(Context ctx, int itemSpacingDimensionId)
        {
            // Converts the dimension to whole pixels once, at construction.
            _itemSpacingInPx = ctx.Resources.GetDimensionPixelSize(itemSpacingDimensionId);
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);

            // Views that are not package rows keep the outRect left by the base call.
            if (IsSubscriptionPackageView(view, parent))
            {
                if (IsLastItem(view, parent))
                {
                    outRect.Set(_itemSpacingInPx, 0, _itemSpacingInPx, 0);
                    return;
                }

                outRect.Set(_itemSpacingInPx, 0, 0, 0);
            }
        }

        private bool IsSubscriptionPackageView(View view, RecyclerView recyclerView)
        {
            var position = recyclerView.GetChildAdapterPosition(view);
            var adapter = recyclerView.GetAdapter() as NMBaseRecyclerViewAdapter;

            // A position the adapter cannot map counts as not a package row.
            return adapter.TryGetSectionAndRowForAdapterPosition(position, out int section, out bool isSectionHeader, out int row, out bool isSectionFooter)
                && !isSectionHeader
                && !isSectionFooter;
        }

        private bool IsLastItem(View view, RecyclerView recyclerView)
        {
            var position = recyclerView.GetChildAdapterPosition(view);
            var itemCount = recyclerView.GetAdapter().ItemCount;

            // Treats the second-to-last adapter position as last; with 5 adapter items, position 3
            // gets the right spacing.
            return position == itemCount - 2;
        }
    }
}
