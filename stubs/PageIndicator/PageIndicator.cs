// Stand-in for the Creuna.MonoDroid.PageHelper page indicator widget (a row of dots for a pager),
// which no registry here serves. Plain: it keeps its dots' settings and draws nothing.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Creuna.MonoDroid.PageHelper
{
    public class PageIndicator : View
    {
        public PageIndicator (Context context) : base (context) { }
        public PageIndicator (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected PageIndicator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public int ActiveDot { get; set; }
        public Drawable DotDrawable { get; set; }
        public int DotSpacing { get; set; }
    }
}
