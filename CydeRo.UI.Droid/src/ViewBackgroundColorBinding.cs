/*
 * Binding target that gives a view a rounded-corners background tinted with a named color
 * resource. A null or empty name removes both the background and its tint.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

using AndroidX.Core.Content;
using AndroidX.Core.View;

using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

using System;

namespace CydeRo.UI.Droid
{
	public class ViewBackgroundColorBinding : MvxAndroidTargetBinding
	{
		public ViewBackgroundColorBinding(object target) : base(target)
		{
		}

		private Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

		public override Type TargetType
		{
			get
			{
				return typeof(View);
			}
		}

		protected override void SetValueImpl(object target, object value)
		{
			var view = (View)target;
			if (view == null)
			{
				return;
			}
			// An empty string is handled here along with null, so the branch below only ever sees
			// non-empty names.
			if (value == null || value is string colorName && string.IsNullOrEmpty(colorName))
			{
				ViewCompat.SetBackground(view, null);
				//Remove the tintlist after the background return to zero
				view.BackgroundTintList = null;
				return;
			}

			if (value is string colorNameNotNull && !string.IsNullOrEmpty(colorNameNotNull))
			{
				var colorId = Context.Resources.GetIdentifier(colorNameNotNull, "color", Context.PackageName);
				var color = new Android.Graphics.Color(Context.GetColor(colorId));
				// A rounded-corners drawable is fetched again on every update. The color comes
				// from the background tint list, not from changing the drawable itself.
				ViewCompat.SetBackground(view, ContextCompat.GetDrawable(Context, Resource.Drawable.rounded_corners));

				view.BackgroundTintList = ColorStateList.ValueOf(color);
			}
		}
	}
}
