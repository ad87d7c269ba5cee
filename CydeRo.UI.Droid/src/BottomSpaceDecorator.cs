/*
 * RecyclerView decoration that adds a fixed gap below the last adapter item only, giving every
 * other item no bottom offset.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CydeRo.UI.Droid
{
    public class BottomSpaceDecorator : RecyclerView.ItemDecoration
    {
        private readonly int _bottomSpace;

        public BottomSpaceDecorator(int bottomSpace)
        {
            _bottomSpace = bottomSpace;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var itemPosition = parent.GetChildAdapterPosition(view);
            var itemCount = parent.GetAdapter().ItemCount;

            // With 10 items only position 9 gets the space. If the adapter is empty, itemCount - 1
            // is -1, which also matches a view whose adapter position is unknown.
            if (itemPosition == itemCount - 1)
            {
                outRect.Bottom = _bottomSpace;
            }
            else
            {
                // Reset spacing to prevent extra space appearing when the recycler view is scrolled
                outRect.Bottom = 0;
            }
        }
    }
}
