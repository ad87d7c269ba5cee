/*
 * Turns a bool into a drawable resource id. The converter parameter holds two drawable names split
 * by '|', true first and false second, and the chosen name is looked up in the app package.
 */
using System;
using System.Globalization;

using Android.Content;

using MvvmCross.Platform.Converters;

namespace CydeRo.UI.Droid
{
    public class BoolToDrawableIdConverter : MvxValueConverter<bool, int>
    {
        private const char Separator = '|';

        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            int drawableId = -1;
            var drawablesString = (string)parameter;

            if (!string.IsNullOrEmpty(drawablesString))
            {
                var drawableArray = drawablesString.Split(Separator);
                // A parameter with one name, or with three or more, yields -1. A name that is not
                // found yields 0 from GetIdentifier.
                if (drawableArray != null && drawableArray.Length == 2)
                {
                    var resourceName = value ? drawableArray[0] : drawableArray[1];
                    var context = Android.App.Application.Context;
                    drawableId = context.Resources.GetIdentifier(resourceName, "drawable", context.PackageName);
                }
            }

            return drawableId;
        }
    }
}
