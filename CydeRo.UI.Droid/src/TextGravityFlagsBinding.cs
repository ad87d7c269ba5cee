using System;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Sets how a text view places its text, from gravity flags.
    /// </summary>
    public class TextGravityFlagsBinding : MvxAndroidTargetBinding
    {
        public TextGravityFlagsBinding(TextView view) : base(view)
        {
        }

        public override Type TargetType => typeof(GravityFlags);

        protected override void SetValueImpl(object target, object value)
        {
            if (target is TextView textView && value is GravityFlags gravity)
            {
                textView.Gravity = gravity;
            }
        }
    }
}
