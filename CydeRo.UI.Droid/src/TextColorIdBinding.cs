/*
 * MvvmCross target binding that sets a TextView's text color from a bound int color resource id,
 * resolved through ContextCompat.GetColor with the view's context.
 */
using System;

using Android.Graphics;
using Android.Widget;

using AndroidX.Core.Content;

using MvvmCross.Binding.Droid.Target;

namespace CydeRo.UI.Droid
{
    public class TextColorIdBinding : MvxAndroidTargetBinding
    {
        public TextColorIdBinding(TextView view) : base(view)
        {
        }

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            if (target is TextView textView && value is int intId)
            {
                // Ids of zero or below leave the current text color unchanged, which covers the 0
                // and -1 that the converters return when no color is found.
                if (intId > 0)
                {
                    textView.SetTextColor(new Color(ContextCompat.GetColor(textView.Context, intId)));
                }
            }
        }
    }
}
