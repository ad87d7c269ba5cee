/*
 * Turns a resource name into a drawable id in the app package, lowercasing the name first. A null
 * name gives 0, which is also what GetIdentifier returns when no drawable has that name.
 */
using Android.Content;

using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid;

using System;
using System.Globalization;

namespace CydeRo.UI.Droid
{
	public class ResourceNameToDrawableIdConverter : MvxValueConverter<string, int>
	{
		private Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

		protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value != null)
			{
				return Context.Resources.GetIdentifier(value.ToLowerInvariant(), "drawable", Context.PackageName);
			}
			return 0;
		}
	}
}
