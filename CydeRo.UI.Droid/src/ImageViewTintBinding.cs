/*
 * Binding target that tints an ImageView with a color resource named by the bound string. A null
 * value clears the color filter, and values that are not strings are ignored.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;

using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

using System;

namespace CydeRo.UI.Droid
{
	public class ImageViewTintBinding : MvxAndroidTargetBinding
	{
		public ImageViewTintBinding(object target) : base(target)
		{
		}

		private Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

		public override Type TargetType
		{
			get
			{
				return typeof(ImageView);
			}
		}

		protected override void SetValueImpl(object target, object value)
		{
			var imageView = (ImageView)target;
			if (imageView == null)
			{
				return;
			}
			if (value == null)
			{
				imageView.SetColorFilter((ColorFilter)null);
				return;
			}
			if (value is string colorName)
			{
				// The name is looked up as a color resource in the app's own package, and the
				// resulting color is applied as the view's color filter.
				var colorId = Context.Resources.GetIdentifier(colorName, "color", Context.PackageName);
				var color = new Color(Context.GetColor(colorId));
				imageView.SetColorFilter(color);
			}
		}
	}
}
