// Stand-in for Mono.Android (not served here): Android.Graphics. Plain: nothing is drawn or measured;
// colours, rectangles, paints and drawables keep their values.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    [Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap () { }
    }

    /// <summary>An ARGB colour; converts to its packed int as Mono.Android's does.</summary>
    public struct Color
    {
        readonly int argb;

        public Color (int argb) { this.argb = argb; }
        public Color (int r, int g, int b) : this (r, g, b, 255) { }
        public Color (int r, int g, int b, int a) { argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff); }

        public byte A => (byte) (argb >> 24);
        public byte R => (byte) (argb >> 16);
        public byte G => (byte) (argb >> 8);
        public byte B => (byte) argb;

        public int ToArgb () => argb;

        public static implicit operator int (Color color) => color.argb;

        public static Color Black => new Color (unchecked ((int) 0xff000000));
        public static Color White => new Color (-1);
        public static Color Transparent => new Color (0);

        public override string ToString () => $"#{argb:X8}";
    }

    [Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
    public sealed class Rect : Java.Lang.Object
    {
        public Rect () { }
        public Rect (int left, int top, int right, int bottom) { Set (left, top, right, bottom); }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public void Set (int left, int top, int right, int bottom) => (Left, Top, Right, Bottom) = (left, top, right, bottom);
        public int Width () => Right - Left;
        public int Height () => Bottom - Top;
        public int CenterX () => (Left + Right) >> 1;
        public int CenterY () => (Top + Bottom) >> 1;
        public bool Contains (int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
    }

    [Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
    public class Canvas : Java.Lang.Object
    {
        public Canvas () { }
        /// <summary>
        /// Draws nothing in this stub, unlike Android's Canvas, which paints the circle with the
        /// given paint.
        /// </summary>
        public virtual void DrawCircle (float cx, float cy, float radius, Paint paint) { }
    }

    [Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
    public class Paint : Java.Lang.Object
    {
        Style style = Style.Fill;

        public Paint () { }

        public Color Color { get; set; } = Color.Black;
        public float TextSize { get; set; }

        public Style GetStyle () => style;
        public void SetStyle (Style style) => this.style = style;

        /// <summary>No font is measured here: text has empty bounds.</summary>
        public void GetTextBounds (string text, int start, int end, Rect bounds) => bounds.Set (0, 0, 0, 0);

        public enum Style
        {
            Fill,
            Stroke,
            FillAndStroke,
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    [Register ("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
    public class ColorFilter : Java.Lang.Object
    {
        public ColorFilter () { }
    }

    [Register ("android/graphics/PorterDuffColorFilter", DoNotGenerateAcw = true)]
    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter (Color color, PorterDuff.Mode mode) { Color = color; Mode = mode; }
        public Color Color { get; }
        public PorterDuff.Mode Mode { get; }
    }

    [Register ("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode
        {
            Clear, Src, Dst, SrcOver, DstOver, SrcIn, DstIn, SrcOut, DstOut, SrcAtop, DstAtop, Xor,
            Darken, Lighten, Multiply, Screen, Add, Overlay,
        }
    }
}

namespace Android.Graphics.Drawables
{
    [Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public abstract class Drawable : Java.Lang.Object
    {
        protected Drawable () { }

        public Rect Bounds { get; set; } = new Rect ();
        public ColorFilter ColorFilter { get; private set; }

        /// <summary>
        /// Stores the new filter directly without going through the virtual
        /// SetColorFilter(ColorFilter), so an override of that overload never sees it, unlike
        /// Android, where this call passes the new PorterDuffColorFilter to that overload.
        /// </summary>
        public void SetColorFilter (Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter (color, mode);
        public virtual void SetColorFilter (ColorFilter colorFilter) => ColorFilter = colorFilter;
        public virtual Drawable Mutate () => this;
    }

    [Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
    public class ColorDrawable : Drawable
    {
        public ColorDrawable () { }
        public ColorDrawable (Color color) { Color = color; }
        public Color Color { get; set; }
    }
}
