/*
 * Cuts a string so that, laid out by a StaticLayout with the given paint and width, it fits within
 * the given height. If text was cut, it ends in "...". Negative sizes and null or empty text give
 * an empty string.
 */
using System;

using Android.Text;

namespace CydeRo.UI.Droid
{
    public static class AndroidTextUtils
    {
        public static string GetEllipsizedText(TextPaint paint, int width, int height, string text)
        {
            if (width < 0 || height < 0 || string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var layout = new StaticLayout(text, paint, width, Layout.Alignment.AlignNormal, 1, 0, false);
            int lineNumber = 0;

            for (lineNumber = 0; lineNumber < layout.LineCount; lineNumber++)
            {
                if (layout.GetLineBottom(lineNumber) > height)
                {
                    break;
                }
            }

            lineNumber--;

            if (lineNumber < 0)
            {
                return string.Empty;
            }

            var end = layout.GetLineEnd(lineNumber);
            var res = text.Substring(0, Math.Max(0, end));

            if (res.Length < 3)
            {
                return text;
            }

            if (res.Length < text.Length)
            {
                // The last three fitted characters are replaced, so the length stays the same:
                // "Hello wor" cut from a longer text becomes "Hello ...".
                res = res.Substring(0, Math.Max(0, (res.Length) - 3));
                res += "...";
            }

            return res;
        }
    }
}
