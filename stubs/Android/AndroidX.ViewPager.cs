// Stand-in for the AndroidX ViewPager binding (not served here). Plain: a pager keeps its adapter,
// settings and listeners; setting the current item to another page tells the page-change listeners,
// as Android does. No page is laid out here.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    [Register ("androidx/viewpager/widget/ViewPager", DoNotGenerateAcw = true)]
    public class ViewPager : ViewGroup
    {
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener> ();
        int currentItem;

        public ViewPager (Context context) : base (context) { }
        public ViewPager (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected ViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual PagerAdapter Adapter { get; set; }
        public virtual int PageMargin { get; set; }
        /// <summary>
        /// Any value is kept here, while AndroidX raises a limit below 1 to 1.
        /// </summary>
        public virtual int OffscreenPageLimit { get; set; } = 1;
        public IPageTransformer PageTransformer { get; private set; }

        public virtual int CurrentItem {
            get => currentItem;
            set => SetCurrentItem (value, false);
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        /// <summary>
        /// Unlike AndroidX, this stub does not ignore the call when there is no adapter or the
        /// adapter has no pages, and it does not clamp item to the adapter's range. It also ignores
        /// smoothScroll and raises no scroll callbacks.
        /// </summary>
        public virtual void SetCurrentItem (int item, bool smoothScroll)
        {
            if (item == currentItem)
                return;
            currentItem = item;
            foreach (var listener in listeners.ToArray ())
                listener.OnPageSelected (item);
            PageSelected?.Invoke (this, new PageSelectedEventArgs (item));
        }

        public virtual void SetPageTransformer (bool reverseDrawingOrder, IPageTransformer transformer) => PageTransformer = transformer;
        public virtual void AddOnPageChangeListener (IOnPageChangeListener listener) => listeners.Add (listener);
        public virtual void RemoveOnPageChangeListener (IOnPageChangeListener listener) => listeners.Remove (listener);

        [Register ("androidx/viewpager/widget/ViewPager$OnPageChangeListener", "", "AndroidX.ViewPager.Widget.ViewPager/IOnPageChangeListenerInvoker")]
        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged (int state);
            void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected (int position);
        }

        [Register ("androidx/viewpager/widget/ViewPager$PageTransformer", "", "AndroidX.ViewPager.Widget.ViewPager/IPageTransformerInvoker")]
        public interface IPageTransformer : IJavaObject
        {
            void TransformPage (View page, float position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs (int position) { Position = position; }
            public int Position { get; }
        }
    }

    [Register ("androidx/viewpager/widget/PagerAdapter", DoNotGenerateAcw = true)]
    public abstract class PagerAdapter : Java.Lang.Object
    {
        protected PagerAdapter () { }
        protected PagerAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract bool IsViewFromObject (View view, Java.Lang.Object @object);
        /// <summary>
        /// Returns null here, while AndroidX throws when InstantiateItem is not overridden.
        /// </summary>
        public virtual Java.Lang.Object InstantiateItem (ViewGroup container, int position) => null;
        public virtual void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual int GetItemPosition (Java.Lang.Object @object) => -1;
        public virtual void NotifyDataSetChanged () { }
    }
}
