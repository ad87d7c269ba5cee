using Android.Text.Style;

namespace QuasaDex.Resources.Droid
{
    /// <summary>
    /// One formatted part of a text; Format names the style that the app gives it.
    /// </summary>
    public class NMFormattedStringComponent
    {
        public string Format { get; set; }
    }

    /// <summary>
    /// The app's styles for the formatted parts of its texts.
    /// </summary>
    public interface INMAttributedStringConfigurationService
    {
        CharacterStyle GetFormattedStringForComponent(NMFormattedStringComponent component);
    }
}

namespace QuasaDex.Core.Droid
{
    // No Android build runs here, so no resource is compiled: the ids the code names, as aapt writes
    // them (0x7f, the type byte, the entry), after the app's own drawables.
    public partial class Resource
    {
        public partial class Drawable
        {
            // aapt resource value: 0x7f080006
            public const int ic_arrow_back_white_24dp = 2131230726;
        }
    }
}
