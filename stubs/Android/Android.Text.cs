// Stand-in for Mono.Android (not served here): Android.Text and Android.Text.Style. Plain: spannable
// text keeps its string and its spans; no text is laid out here, so a layout has no lines.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    [Register ("android/text/Spannable", "", "Android.Text.ISpannableInvoker")]
    public interface ISpannable : ICharSequence
    {
        void SetSpan (Java.Lang.Object what, int start, int end, [GeneratedEnum] SpanTypes flags);
        int GetSpanStart (Java.Lang.Object tag);
    }

    [Register ("android/text/Editable", "", "Android.Text.IEditableInvoker")]
    public interface IEditable : ISpannable { }

    [Register ("android/text/TextWatcher", "", "Android.Text.ITextWatcherInvoker")]
    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged (IEditable s);
        void BeforeTextChanged (ICharSequence s, int start, int count, int after);
        void OnTextChanged (ICharSequence s, int start, int before, int count);
    }

    [Register ("android/text/SpannableString", DoNotGenerateAcw = true)]
    public class SpannableString : Java.Lang.Object, ISpannable
    {
        readonly string text;
        readonly Dictionary<Java.Lang.Object, (int Start, int End)> spans = new Dictionary<Java.Lang.Object, (int, int)> ();

        public SpannableString (string source) { text = source ?? ""; }
        /// <summary>
        /// This stub copies spans only from another SpannableString, unlike Android, which copies
        /// them from any Spanned source.
        /// </summary>
        public SpannableString (ICharSequence source)
        {
            text = source?.ToString () ?? "";
            if (source is SpannableString spannable)
                foreach (var span in spannable.spans)
                    spans [span.Key] = span.Value;
        }

        public char CharAt (int index) => text [index];
        public int Length () => text.Length;
        public override string ToString () => text;
        /// <summary>
        /// This stub ignores the flags and does not check start and end, unlike Android, which
        /// throws IndexOutOfBoundsException for a span outside the text.
        /// </summary>
        public void SetSpan (Java.Lang.Object what, int start, int end, [GeneratedEnum] SpanTypes flags) => spans [what] = (start, end);
        public int GetSpanStart (Java.Lang.Object tag) => spans.TryGetValue (tag, out var span) ? span.Start : -1;
        public int GetSpanEnd (Java.Lang.Object tag) => spans.TryGetValue (tag, out var span) ? span.End : -1;
    }

    [Flags]
    public enum SpanTypes
    {
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34,
    }

    [Register ("android/text/TextPaint", DoNotGenerateAcw = true)]
    public class TextPaint : Paint
    {
        public TextPaint () { }
    }

    [Register ("android/text/Layout", DoNotGenerateAcw = true)]
    public abstract class Layout : Java.Lang.Object
    {
        protected Layout () { }

        /// <summary>
        /// Every layout here has no lines, and each line query gives 0 whatever its argument,
        /// unlike Android, where a StaticLayout has at least one line and its values come from
        /// measuring the text.
        /// </summary>
        public int LineCount => 0;
        public int GetLineBottom (int line) => 0;
        public int GetLineEnd (int line) => 0;
        public int GetLineForOffset (int offset) => 0;

        public enum Alignment
        {
            AlignNormal,
            AlignOpposite,
            AlignCenter,
        }
    }

    [Register ("android/text/StaticLayout", DoNotGenerateAcw = true)]
    public class StaticLayout : Layout
    {
        public StaticLayout (string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad) { }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs (IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs (IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Text.Style
{
    [Register ("android/text/style/CharacterStyle", DoNotGenerateAcw = true)]
    public abstract class CharacterStyle : Java.Lang.Object
    {
        protected CharacterStyle () { }
    }

    [Register ("android/text/style/MetricAffectingSpan", DoNotGenerateAcw = true)]
    public abstract class MetricAffectingSpan : CharacterStyle { }

    [Register ("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan ([GeneratedEnum] TypefaceStyle style) { Style = style; }
        public TypefaceStyle Style { get; }
    }

    [Register ("android/text/style/ForegroundColorSpan", DoNotGenerateAcw = true)]
    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan (Color color) { ForegroundColor = color; }
        public int ForegroundColor { get; }
    }

    [Register ("android/text/style/UnderlineSpan", DoNotGenerateAcw = true)]
    public class UnderlineSpan : CharacterStyle
    {
        public UnderlineSpan () { }
    }

    [Register ("android/text/style/LeadingMarginSpan", "", "Android.Text.Style.ILeadingMarginSpanInvoker")]
    public interface ILeadingMarginSpan : IJavaObject
    {
        void DrawLeadingMargin (Canvas c, Paint p, int x, int dir, int top, int baseline, int bottom, ICharSequence text, int start, int end, bool first, Layout layout);
        int GetLeadingMargin (bool first);
    }
}
