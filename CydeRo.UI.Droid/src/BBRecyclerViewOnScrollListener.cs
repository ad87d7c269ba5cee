using System;
using AndroidX.RecyclerView.Widget;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Reports scrolling of a grid: every scroll, and on scrolling down the last visible position,
    /// from which the view model decides whether to load the next page.
    /// </summary>
    public class BBRecyclerViewOnScrollListener : RecyclerView.OnScrollListener
    {
        public class LoadMoreEventArgs : EventArgs
        {
            public LoadMoreEventArgs(int lastVisiblePosition)
            {
                LastVisiblePosition = lastVisiblePosition;
            }

            public int LastVisiblePosition { get; }
        }

        private readonly GridLayoutManager _layoutManager;

        public BBRecyclerViewOnScrollListener(GridLayoutManager layoutManager)
        {
            _layoutManager = layoutManager;
        }

        public event EventHandler<LoadMoreEventArgs> LoadMoreEvent;

        public event EventHandler OnScrolledEvent;

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            // A layout pass reports a scroll of 0, which is not a scroll by the user.
            if (dy == 0)
            {
                return;
            }

            OnScrolledEvent?.Invoke(this, EventArgs.Empty);
            if (dy > 0)
            {
                LoadMoreEvent?.Invoke(this, new LoadMoreEventArgs(_layoutManager.FindLastVisibleItemPosition()));
            }
        }
    }
}
