/*
 * Leading-margin span that draws a filled circular bullet before the first line of the text it
 * covers and reserves room for the bullet plus a gap. A colour is applied only when a constructor
 * taking a colour was used; otherwise the paint's current colour is kept. The paint's style, and
 * its colour if changed, are restored after drawing so later text drawn with the same paint is
 * unaffected.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using IBulletSpan = Android.Text.Style.ILeadingMarginSpan;

namespace CydeRo.UI.Droid
{
    public class BulletSpan : Java.Lang.Object, IBulletSpan
    {
        private const int STANDARD_BULLET_RADIUS = 4;
        private const int STANDARD_COLOR = 0;
        private const int STANDARD_GAP_WIDTH = 2;

        private readonly int _gapWidth;
        private readonly int _bulletRadius;
        private readonly int _color;
        private readonly bool _wantColor;

        /// <summary>
        /// Constructors without a colour set _wantColor to false, so the bullet uses the text
        /// paint's colour. The defaults give a 4 px radius and a 2 px gap.
        /// </summary>
        public BulletSpan() : this(STANDARD_GAP_WIDTH, STANDARD_COLOR, false, STANDARD_BULLET_RADIUS) { }

        public BulletSpan(int gapWidth) : this(gapWidth, STANDARD_COLOR, false, STANDARD_BULLET_RADIUS) { }

        public BulletSpan(int gapWidth, int color) : this(gapWidth, color, true, STANDARD_BULLET_RADIUS) { }

        public BulletSpan(int gapWidth, int color, int bulletRadius) : this(gapWidth, color, true, bulletRadius) { }

        private BulletSpan(int gapWidth, int color, bool wantColor, int bulletRadius)
        {
            _gapWidth = gapWidth;
            _bulletRadius = bulletRadius;
            _color = color;
            _wantColor = wantColor;
        }

        public void DrawLeadingMargin(Canvas canvas, Paint paint, int x, int dir, int top, int baseline, int bottom, Java.Lang.ICharSequence text, int start, int end, bool first, Android.Text.Layout layout)
        {
            // DrawLeadingMargin is called for every line of the paragraph. Drawing only when the
            // span starts at this line's start offset puts the bullet on the first line alone.
            if (new SpannableString(text).GetSpanStart(this) == start)
            {
                var style = paint.GetStyle();
                var oldcolor = 0;
                if (_wantColor)
                {
                    oldcolor = (int)paint.Color;
                    paint.Color = new Color(_color);
                }
                paint.SetStyle(Paint.Style.Fill);

                if (layout != null)
                {
                    var lineOffsetForText = layout.GetLineForOffset(start);
                    bottom = bottom;
                }

                // The bullet is centred vertically in the line; for example, top 0 and bottom 30
                // give y = 15.
                var yPosition = (top + bottom) / 2f;

                // dir is +1 for left-to-right and -1 for right-to-left, so the centre sits one
                // radius inward from the margin edge x. For example, x 0 with radius 4 gives 4,
                // and x 300 right-to-left gives 296.
                var xPosition = x + dir * this._bulletRadius;

                canvas.DrawCircle(xPosition, yPosition, _bulletRadius, paint);
                if (_wantColor)
                {
                    paint.Color = new Color(oldcolor);
                }
                paint.SetStyle(style);
            }
        }

        public int GetLeadingMargin(bool first)
        {
            // The reserved width is the bullet diameter plus the gap, 2*4+2 = 10 with the
            // defaults, and it is the same for every line.
            return 2 * _bulletRadius + _gapWidth;
        }
    }
}
