/*
 * Turns a bool into a color resource id. The binding parameter holds two color names split by '|':
 * the first is used for true and the second for false. The chosen name is looked up in the app's
 * package resources.
 */
using System;
using System.Globalization;

using Android.Content;
using Android.Graphics;

using MvvmCross.Binding.Bindings;
using MvvmCross.Platform.Converters;

namespace CydeRo.UI.Droid
{
    public class BoolToColorIdConverter : MvxValueConverter<bool, int>
    {
        private const char Separator = '|';

        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            int colorResourceId = -1;
            var colorsString = (string)parameter;

            if (!string.IsNullOrEmpty(colorsString))
            {
                var colorArray = colorsString.Split(Separator);
                // Only a parameter with exactly two parts is used: "green|red" gives the id of
                // color green for true and red for false. Any other count, or a null or empty
                // parameter, leaves -1.
                if (colorArray != null && colorArray.Length == 2)
                {
                    var resourceName = value ? colorArray[0] : colorArray[1];
                    var context = Android.App.Application.Context;
                    // GetIdentifier returns 0 when no color of that name exists in the package.
                    colorResourceId = context.Resources.GetIdentifier(resourceName, "color", context.PackageName);
                }
            }

            return colorResourceId;
        }
    }
}
