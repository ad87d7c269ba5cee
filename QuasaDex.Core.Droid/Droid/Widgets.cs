using System;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace QuasaDex.Misc.Droid.Widgets
{
    /// <summary>
    /// A switch that runs CheckedChangedCommand each time it is checked or unchecked.
    /// </summary>
    public class NMSwitch : SwitchCompat
    {
        public NMSwitch(Context context) : base(context)
        {
            CheckedChange += (sender, e) => CheckedChangedCommand?.Execute(null);
        }

        public NMSwitch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            CheckedChange += (sender, e) => CheckedChangedCommand?.Execute(null);
        }

        public ICommand CheckedChangedCommand { get; set; }
    }
}

namespace QuasaDex.LazyLoading.Droid.Widgets
{
    /// <summary>
    /// An image view for the image at ImageUrl. Views never render here, so the image is not
    /// downloaded.
    /// </summary>
    public class NMLazyLoadingImageView : AppCompatImageView
    {
        public NMLazyLoadingImageView(Context context) : base(context)
        {
        }

        public NMLazyLoadingImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public NMLazyLoadingImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Uri ImageUrl { get; set; }
    }
}
