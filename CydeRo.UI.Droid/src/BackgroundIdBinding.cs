/*
 * MvvmCross target binding that sets a view's background to the drawable with the bound int
 * resource id, loaded through ContextCompat.
 */
using System;

using Android.Views;

using AndroidX.Core.Content;

using MvvmCross.Binding.Droid.Target;

namespace CydeRo.UI.Droid
{
    public class BackgroundIdBinding : MvxAndroidTargetBinding
    {
        public BackgroundIdBinding(View view) : base(view)
        {
        }

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            if (target is View view && value is int intId)
            {
                // Ids of zero or below leave the background unchanged; GetIdentifier returns 0 for
                // an unknown name, and the converters fall back to -1.
                if (intId > 0)
                {
                    view.Background = ContextCompat.GetDrawable(view.Context, intId);
                }
            }
        }
    }
}
