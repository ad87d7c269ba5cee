/*
 * FrameLayout that sizes itself to a width:height ratio, 4:3 unless the XML attributes
 * aspectRatioWidth and aspectRatioHeight set another ratio. When measuring, it fits the largest
 * box of that ratio into the offered width and height. It then measures its children against that
 * box with exact specs. Setting DisableAspectRatioRestriction hands measuring back to the plain
 * FrameLayout.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// The Java name lets layouts refer to this view as
    /// cydero.ui.droid.FixedAspectRatioFrameLayout.
    /// </summary>
    [Register("cydero.ui.droid.FixedAspectRatioFrameLayout")]
    public class FixedAspectRatioFrameLayout : FrameLayout
    {
        private bool _disableAspectRatioRestriction;
        /// <summary>
        /// These defaults apply when a constructor reads no attributes or the attributes are
        /// absent; they match the fallbacks passed to GetInt.
        /// </summary>
        private int _aspectRatioWidth = 4;
        private int _aspectRatioHeight = 3;

        /// <summary>
        /// Used when a managed peer is made for an existing Java object; no XML attributes are
        /// read, so the 4:3 default holds.
        /// </summary>
        public FixedAspectRatioFrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FixedAspectRatioFrameLayout(Context context) : base(context)
        {}

        public FixedAspectRatioFrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ReadCustomAttributes(context, attrs);
        }

        public FixedAspectRatioFrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            ReadCustomAttributes(context, attrs);
        }

        public FixedAspectRatioFrameLayout(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle, defStyleRes)
        {
            ReadCustomAttributes(context, attrs);
        }

        /// <summary>
        /// Only attributes actually set in the XML appear in IndexCount, so a ratio that is not
        /// given keeps its field default. Recycle returns the TypedArray to the system after
        /// reading.
        /// </summary>
        private void ReadCustomAttributes(Context context, IAttributeSet attributes)
        {
            var array = context.ObtainStyledAttributes(attributes, Resource.Styleable.FixedAspectRatioFrameLayout);
            for (int i = 0; i < array.IndexCount; i++)
            {
                int attr = array.GetIndex(i);
                if (attr == Resource.Styleable.FixedAspectRatioFrameLayout_aspectRatioWidth)
                {
                    _aspectRatioWidth = array.GetInt(attr, 4);
                }
                else if (attr == Resource.Styleable.FixedAspectRatioFrameLayout_aspectRatioHeight)
                {
                    _aspectRatioHeight = array.GetInt(attr, 3);
                }
            }
            array.Recycle();
        }

        public bool DisableAspectRatioRestriction
        {
            get
            {
                return _disableAspectRatioRestriction;
            }
            set
            {
                _disableAspectRatioRestriction = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Example at 4:3: with width 400 and height 200, the full-width height is 300, which is
        /// over 200, so the result is 266x200. With width 400 and height 0, the result is 400x300.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (_disableAspectRatioRestriction)
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
            else
            {
                int width = MeasureSpec.GetSize(widthMeasureSpec);
                int height = MeasureSpec.GetSize(heightMeasureSpec);
                // Integer math truncates: width 401 at 4:3 gives 1203/4 = 300.
                int biggestHeight = width * _aspectRatioHeight / _aspectRatioWidth;

                int measuredWidth;
                int measuredHeight;

                // A height spec size of 0 counts as no height limit, so the full width is kept.
                if (height > 0 && biggestHeight > height)
                {
                    measuredWidth = height * _aspectRatioWidth / _aspectRatioHeight;
                    measuredHeight = height;
                }
                else
                {
                    measuredWidth = width;
                    measuredHeight = biggestHeight;
                }
                // Passing Exactly specs makes the FrameLayout, and the children it measures, use
                // the computed box and not the parent's offer.
                base.OnMeasure(MeasureSpec.MakeMeasureSpec(measuredWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(measuredHeight, MeasureSpecMode.Exactly));
            }
        }
    }
}
