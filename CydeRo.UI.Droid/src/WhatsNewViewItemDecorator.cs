/*
 * RecyclerView decoration that gives every item the same top gap and adds that gap below the last
 * item too, so the list starts and ends with equal spacing.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CydeRo.UI.Droid
{
    public class WhatsNewViewItemDecorator : RecyclerView.ItemDecoration
    {
        private readonly int _verticalSpace;

        public WhatsNewViewItemDecorator(int verticalSpace)
        {
            _verticalSpace = verticalSpace;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var itemPosition = parent.GetChildAdapterPosition(view);
            var itemCount = parent.GetAdapter().ItemCount;

            outRect.Top = _verticalSpace;

            // Between two items the spacing is only the lower item's top gap, so it is not
            // doubled.
            if (itemPosition == itemCount - 1)
            {
                outRect.Bottom = _verticalSpace;
            }
            else
            {
                outRect.Bottom = 0;
            }
        }
    }
}
