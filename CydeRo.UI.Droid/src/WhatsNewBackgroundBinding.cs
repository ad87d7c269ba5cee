/*
 * Tints a drawable resource with a bound MvxColor and sets it as the view's background, so a view
 * model colour restyles that background; targets that are not views are ignored.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.UI;

namespace CydeRo.UI.Droid
{
    public class WhatsNewBackgroundBinding : MvxAndroidTargetBinding
    {
        public WhatsNewBackgroundBinding(View view) : base(view)
        {
        }

        public override Type TargetType => typeof(MvxColor);

        protected override void SetValueImpl(object target, object value)
        {
            if (target is View view)
            {
                if (value is MvxColor color)
                {
                    // A fresh drawable is fetched each time; values other than an MvxColor leave
                    // the background untouched.
                    var drawable = ContextCompat.GetDrawable(view.Context, Resource.Drawable.whatsNewBackground).Mutate();
                    // SrcAtop keeps the drawable's shape and transparency but paints its visible
                    // pixels in the bound colour, and the earlier Mutate keeps this tint off other
                    // uses of the resource.
                    drawable.SetColorFilter(ColorUtils.FromArgb(color.ARGB), PorterDuff.Mode.SrcAtop);
                    ViewCompat.SetBackground(view, drawable);
                }
            }
        }
    }
}
