/*
 * Holds one font family name, set only through the constructor.
 */
namespace CydeRo.Core
{
    public class Font
    {
        public Font(string fontFamily)
        {
            FontFamily = fontFamily;
        }

        public string FontFamily { get; private set; }
    }
}
