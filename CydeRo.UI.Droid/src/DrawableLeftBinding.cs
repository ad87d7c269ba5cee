/*
 * A binding target that sets an int drawable resource id as the left compound drawable of a
 * TextView. Top, right and bottom are left empty.
 */
using System;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;


namespace CydeRo.UI.Droid
{
    public class DrawableLeftBinding : MvxAndroidTargetBinding
    {
        public DrawableLeftBinding(TextView view) : base(view)
        {
        }

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            var view = target as TextView;
            // Values that are not ints are ignored. A value of 0 removes the left drawable.
            if (view != null && value is int)
            {
                var drawableResource = (int) value;
                view.SetCompoundDrawablesWithIntrinsicBounds(drawableResource, 0, 0, 0);
            }
        }
    }
}
