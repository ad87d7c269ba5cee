/*
 * Converts a bool binding value into an Android color resource id. It picks between two color
 * names passed as a "true|false" converter parameter.
 */
using Android.App;
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;

namespace CydeRo.UI.Droid
{
    public class BoolToColorResIdConverter : MvxValueConverter<bool, int>
    {
        const char Separator = '|';

        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // -1 is returned when the parameter is missing or doesn't split into exactly two
            // parts.
            var result = -1;

            var colors = (string)parameter;

            if (!string.IsNullOrEmpty(colors))
            {
                var colorParts = colors.Split(Separator);

                if (colorParts != null && colorParts.Length == 2)
                {
                    var colorString = value ? colorParts[0] : colorParts[1];
					var context = Application.Context;

                    // GetIdentifier returns 0 when the app package has no color with that name.
                    // For example, parameter "green|grey" with false looks up color "grey".
                    result = context.Resources.GetIdentifier(colorString, "color", context.PackageName);
                }
            }

            return result;
        }
    }
}
