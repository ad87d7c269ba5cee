/*
 * Maps a list to a visibility. A null or empty list gives Gone, which also frees the view's layout
 * space, and any other list gives Visible.
 */
using System;
using System.Collections;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace CydeRo.UI.Droid
{
    public class EmptyListToGoneConverter : MvxValueConverter<IList, ViewStates>
    {
        protected override ViewStates Convert(IList value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == null || value.Count == 0 ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
