// Stand-in for the AndroidX ConstraintLayout binding (not served here). Plain: no constraints are solved.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
    [Register ("androidx/constraintlayout/widget/ConstraintLayout", DoNotGenerateAcw = true)]
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout (Context context) : base (context) { }
        public ConstraintLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public ConstraintLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        protected ConstraintLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        [Register ("androidx/constraintlayout/widget/ConstraintLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            /// <summary>
            /// Carries only size and margins; the constraint fields of the AndroidX class are
            /// absent here.
            /// </summary>
            public LayoutParams (int width, int height) : base (width, height) { }
        }
    }
}
