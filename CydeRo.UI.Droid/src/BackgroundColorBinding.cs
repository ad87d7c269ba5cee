using System;
using Android.Views;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.UI;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Sets a view's background to a colour from the view model.
    /// </summary>
    public class BackgroundColorBinding : MvxAndroidTargetBinding
    {
        public BackgroundColorBinding(View view) : base(view)
        {
        }

        public override Type TargetType => typeof(MvxColor);

        protected override void SetValueImpl(object target, object value)
        {
            // Values that are not an MvxColor leave the background untouched.
            if (target is View view && value is MvxColor color)
            {
                view.SetBackgroundColor(ColorUtils.FromArgb(color.ARGB));
            }
        }
    }
}
