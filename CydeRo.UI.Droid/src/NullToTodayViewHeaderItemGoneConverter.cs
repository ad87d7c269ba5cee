/*
 * Binding converter that hides a view (Gone, so it takes no layout space) when the bound string is
 * null or empty and shows it otherwise.
 */
using System;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace CydeRo.UI.Droid
{
    public class NullToTodayViewHeaderItemGoneConverter : MvxValueConverter<string, ViewStates>
    {
        protected override ViewStates Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
    }
}
