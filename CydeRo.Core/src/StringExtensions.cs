/*
 * String helpers for text cleanup, version parsing and input checks; the checks use regular
 * expressions built once as static fields.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace CydeRo.Core
{
    public static class StringExtensions
    {
        private static readonly Regex SimpleHtmlTags = new Regex("<[\\/]{0,1}\\w+ *[\\/]{0,1}>");
        private static readonly Regex EmailRegex = new Regex("^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$");
        private static readonly Regex LetterRegex = new Regex("^(?=.*[a-zA-Z]).+$");
        private static readonly Regex NumberOrSpecialCharactersRegex = new Regex("[0-9]+|[\"`*+^~\\\\|!#$%&/[\\]()=?@{}.\\-;:'<>_,]+");

        public static string ToBackslashEscapedString(this string stringWithBackslash)
        {
            // Removes every backslash instead of interpreting escapes: the four characters a\nb
            // become anb.
            return stringWithBackslash.Replace("\\", "");
        }

        public static string StripSimpleHtmlTags(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // Only bare tags match, such as <b>, </b> and <br />; a tag with attributes, like <a
            // href="x">, stays in the text.
            return SimpleHtmlTags.Replace(text, string.Empty);
        }

        public static Version ToVersion(this string versionString)
        {
            if (string.IsNullOrWhiteSpace(versionString))
            {
                return null;
            }

            if (!versionString.Contains("."))
            {
                // A bare number gets a minor part, so "3" parses as 3.0; text that Version rejects
                // gives null instead of an exception.
                versionString += ".0";
            }

            try
            {
                return new Version(versionString);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool IsValidEmail(this string value)
        {
            // Regex.Match throws on null, so callers must pass a string.
            return EmailRegex.Match(value).Success;
        }

        public static bool HasLetter(this string value)
        {
            return LetterRegex.Match(value).Success;
        }

        public static bool HasNumberOrSpecialCharacters(this string value)
        {
            // True for any digit or any of the listed punctuation marks; text made only of letters
            // and spaces gives false.
            return NumberOrSpecialCharactersRegex.Match(value).Success;
        }
    }
}
