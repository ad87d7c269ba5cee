/*
 * Binding target that sets a TextView's text color from a color resource name. An empty string
 * gives black. Null, and any value that is not a string, leave the color as it is, because the
 * string pattern match fails for them.
 */
using System;

using Android.Graphics;
using Android.Widget;

using MvvmCross.Binding.Droid.Target;

namespace CydeRo.UI.Droid
{
	public class TextColorNameBinding : MvxAndroidTargetBinding
	{
		public TextColorNameBinding(TextView view) : base(view)
		{
		}

		public override Type TargetType => typeof(int);

		protected override void SetValueImpl(object target, object value)
		{
			if (target is TextView tv)
			{
				if (value is string colorName)
				{
					Color color;
					if (string.IsNullOrEmpty(colorName))
					{
						color = Color.Black;
					}
					else
					{
						// The lookup uses the TextView's own context and package.
						var colorId = tv.Context.Resources.GetIdentifier(colorName, "color", tv.Context.PackageName);
						color = new Color(tv.Context.GetColor(colorId));
					}
					tv.SetTextColor(color);
				}
			}
		}
	}
	
}
