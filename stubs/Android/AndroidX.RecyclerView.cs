// Stand-in for the AndroidX RecyclerView binding (not served here). Plain: a recycler view keeps its
// adapter, layout manager, decorations and scroll listeners; nothing is laid out, so no item view is
// on screen and no position is visible.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    [Register ("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw = true)]
    public class RecyclerView : ViewGroup
    {
        public const int Horizontal = 0, Vertical = 1, NoPosition = -1;

        Adapter adapter;
        LayoutManager layoutManager;
        readonly List<ItemDecoration> decorations = new List<ItemDecoration> ();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener> ();

        public RecyclerView (Context context) : base (context) { }
        public RecyclerView (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public RecyclerView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }
        protected RecyclerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual Adapter GetAdapter () => adapter;
        public virtual void SetAdapter (Adapter adapter) => this.adapter = adapter;
        public virtual LayoutManager GetLayoutManager () => layoutManager;
        public virtual void SetLayoutManager (LayoutManager layout) => layoutManager = layout;
        public virtual void AddItemDecoration (ItemDecoration decor) => decorations.Add (decor);
        public virtual void AddOnScrollListener (OnScrollListener listener) => scrollListeners.Add (listener);
        public virtual void RemoveOnScrollListener (OnScrollListener listener) => scrollListeners.Remove (listener);
        /// <summary>
        /// Both scroll calls do nothing and the stored scroll listeners are never told of a scroll;
        /// AndroidX scrolls after layout and calls OnScrolled.
        /// </summary>
        public virtual void ScrollToPosition (int position) { }
        public virtual void SmoothScrollToPosition (int position) { }
        public int GetChildAdapterPosition (View child) => NoPosition;

        [Register ("androidx/recyclerview/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
        public abstract class Adapter : Java.Lang.Object
        {
            protected Adapter () { }
            protected Adapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

            public abstract int ItemCount { get; }
            public virtual bool HasStableIds { get; set; }
            public virtual int GetItemViewType (int position) => 0;
            public virtual long GetItemId (int position) => NoPosition;
            public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder (ViewHolder holder, int position);
            public virtual void OnViewRecycled (ViewHolder holder) { }
            /// <summary>
            /// The notify calls do nothing; AndroidX tells its registered observers, and the
            /// attached view lays out again.
            /// </summary>
            public void NotifyDataSetChanged () { }
            public void NotifyItemChanged (int position) { }
            public void NotifyItemInserted (int position) { }
            public void NotifyItemRemoved (int position) { }
            public void NotifyItemMoved (int fromPosition, int toPosition) { }
            public void NotifyItemRangeChanged (int positionStart, int itemCount) { }
            public void NotifyItemRangeInserted (int positionStart, int itemCount) { }
            public void NotifyItemRangeRemoved (int positionStart, int itemCount) { }
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
        public abstract class ViewHolder : Java.Lang.Object
        {
            /// <summary>
            /// A null item view is taken here; AndroidX throws IllegalArgumentException.
            /// </summary>
            protected ViewHolder (View itemView) { ItemView = itemView; }
            protected ViewHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

            public View ItemView { get; }
            public int AdapterPosition => NoPosition;
            public int LayoutPosition => NoPosition;
            public int ItemViewType { get; internal set; }
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$ItemDecoration", DoNotGenerateAcw = true)]
        public abstract class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration () { }
            public virtual void GetItemOffsets (Rect outRect, View view, RecyclerView parent, State state) => outRect.Set (0, 0, 0, 0);
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager () { }
            public virtual View FindViewByPosition (int position) => null;
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams (int width, int height) : base (width, height) { }
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$State", DoNotGenerateAcw = true)]
        public class State : Java.Lang.Object
        {
            public State () { }
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$OnScrollListener", DoNotGenerateAcw = true)]
        public abstract class OnScrollListener : Java.Lang.Object
        {
            protected OnScrollListener () { }
            public virtual void OnScrolled (RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged (RecyclerView recyclerView, int newState) { }
        }
    }

    [Register ("androidx/recyclerview/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;

        public LinearLayoutManager (Context context) : this (context, Vertical, false) { }
        /// <summary>
        /// Any orientation value is kept; AndroidX throws IllegalArgumentException for one that is
        /// neither horizontal nor vertical.
        /// </summary>
        public LinearLayoutManager (Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; set; }
        public bool ReverseLayout { get; set; }
        public int FindFirstVisibleItemPosition () => RecyclerView.NoPosition;
        public int FindLastVisibleItemPosition () => RecyclerView.NoPosition;
        public int FindFirstCompletelyVisibleItemPosition () => RecyclerView.NoPosition;
        public int FindLastCompletelyVisibleItemPosition () => RecyclerView.NoPosition;
    }

    [Register ("androidx/recyclerview/widget/GridLayoutManager", DoNotGenerateAcw = true)]
    public class GridLayoutManager : LinearLayoutManager
    {
        SpanSizeLookup spanSizeLookup;

        public GridLayoutManager (Context context, int spanCount) : this (context, spanCount, Vertical, false) { }
        public GridLayoutManager (Context context, int spanCount, int orientation, bool reverseLayout) : base (context, orientation, reverseLayout)
        {
            // Any span count is kept; AndroidX throws IllegalArgumentException for a count below
            // 1.
            SpanCount = spanCount;
        }

        public int SpanCount { get; set; }
        /// <summary>
        /// Null until one is set; AndroidX starts with a lookup that gives every item a span of 1.
        /// </summary>
        public SpanSizeLookup GetSpanSizeLookup () => spanSizeLookup;
        public void SetSpanSizeLookup (SpanSizeLookup spanSizeLookup) => this.spanSizeLookup = spanSizeLookup;

        [Register ("androidx/recyclerview/widget/GridLayoutManager$SpanSizeLookup", DoNotGenerateAcw = true)]
        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            protected SpanSizeLookup () { }
            public abstract int GetSpanSize (int position);
        }
    }
}
