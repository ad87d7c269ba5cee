/*
 * Maps the Format tag of a formatted-string component to an Android text span. "red" gives a
 * foreground color span from a color resource, and "ul" gives an underline. Anything else,
 * including null or empty, gives a normal-style span.
 */
using Android.Content;
using Android.Graphics;
using Android.Text.Style;
using AndroidX.Core.Content;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using QuasaDex.Resources.Core;
using QuasaDex.Resources.Droid;

namespace CydeRo.UI.Droid
{
    public class AttributedStringConfigurationService : INMAttributedStringConfigurationService
    {
        Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

        public CharacterStyle GetFormattedStringForComponent(NMFormattedStringComponent component)
        {
            var defaultStyle = new StyleSpan(TypefaceStyle.Normal);
            
            if(string.IsNullOrEmpty(component.Format))
            {
                return defaultStyle;
            }

            // The comparison is exact and case-sensitive, so "Red" or "UL" fall through to the
            // normal style.
            if (component.Format.Equals("red"))
            {
                return new ForegroundColorSpan(GetColor(Resource.Color.bbzRed));
            }
            else if (component.Format.Equals("ul"))
            {
                return new UnderlineSpan();
            }

            return defaultStyle;
        }

        private Color GetColor(int colorResourceId)
        {
            // ContextCompat resolves the resource, through the application context, to a packed
            // ARGB int, which the Color struct then wraps.
            var colorInt = ContextCompat.GetColor(Context, colorResourceId);
            return new Color(colorInt);
        }
    }
}
