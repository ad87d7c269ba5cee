/*
 * Binding converter that turns a drawable resource name into its id by lowercasing the name and
 * looking it up in the app's package. Null or empty names give 0, and GetIdentifier also returns 0
 * when no drawable has that name.
 */
using System;
using Android.Content;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid;

namespace CydeRo.UI.Droid
{
    public class StringToDrawableIdConverter : MvxValueConverter<string, int>
    {
        Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

        protected override int Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            !string.IsNullOrEmpty(value)
                ? Context.Resources.GetIdentifier(value.ToLowerInvariant(), "drawable", Context.PackageName)
                : 0;
    }
}
