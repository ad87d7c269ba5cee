using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.ViewPager.Widget;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// The pager of the recipe rows, used from layouts. Pagers of the same kind share one
    /// RecycledViewsContainer, the pool of pre-inflated page views.
    /// </summary>
    public class BindableViewPager : ViewPager
    {
        public BindableViewPager(Context context) : base(context)
        {
        }

        public BindableViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected BindableViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RecycledViewsContainer RecycledViewsContainer { get; set; }
    }
}
