/*
 * Turns a colour resource, resolved against the given context, or a packed ARGB int into an
 * Android Color.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;

namespace CydeRo.UI.Droid
{
    public static class ColorUtils
    {
        public static Color GetColor(Context context, int resourceId)
        {
            return new Color(ContextCompat.GetColor(context, resourceId));
        }

        public static Color FromArgb(int argb)
        {
            return new Color(argb);
        }
    }
}
