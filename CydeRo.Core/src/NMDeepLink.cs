/*
 * Wraps a URI with a source type and an internal-link flag, and offers factory methods that turn a
 * URL string into a link of a given type. Identity is defined by the URI alone: Equals and
 * GetHashCode ignore Type and IsInternalLink, so a pushed link and a predefined link to the same
 * URI compare equal.
 */
namespace CydeRo.Core
{
    using System;
    using System.Text.RegularExpressions;

    public class NMDeepLink
    {
        public NMDeepLink(Uri uri, DeepLinkType type = DeepLinkType.Unknown, bool isInternalLink = false)
        {
            this.Uri = uri;
            this.Type = type;
            this.IsInternalLink = isInternalLink;
        }

        /// <summary>
        /// Returns null instead of throwing when the string is null, empty or not parseable as a
        /// URI, so callers must check the result.
        /// </summary>
        public static NMDeepLink CreateDeepLinkWithUrlString(string url, DeepLinkType type = DeepLinkType.Unknown)
        {
            if(string.IsNullOrEmpty(url))
                return null;

            try
            {
                return new NMDeepLink(new Uri(url), type);
            }
            catch
            {
                return null;
            }
        }

        public static NMDeepLink CreatePredefinedDeeplinkWithUrlString(string url)
        {
            return CreateDeepLinkWithUrlString(url, NMDeepLink.DeepLinkType.Predefined);
        }

        public static NMDeepLink CreateDeepLinkFromPushWithUrlString(string url)
        {
            return CreateDeepLinkWithUrlString(url, NMDeepLink.DeepLinkType.Push);
        }

        public static NMDeepLink CreateDeepLinkFromUniversalLinkWithUrlString(string url)
        {
            return CreateDeepLinkWithUrlString(url, NMDeepLink.DeepLinkType.UniversalLink);
        }

        public Uri Uri { get; set; }
        public bool IsInternalLink { get; set; }

        public DeepLinkType Type { get; private set; }

        public bool IsMatchedByRegex(Regex regex)
        {
            if(this.Uri == null)
                return false;

            // AbsoluteUri throws on a relative Uri, so relative links are rejected here before
            // matching.
            if(!this.Uri.IsAbsoluteUri)
                return false;

            return regex.IsMatch(this.Uri.AbsoluteUri);
        }

        public override bool Equals(object obj)
        {
            var otherDeepLink = obj as NMDeepLink;
            // The static object.Equals handles null, so two links whose Uri is null compare equal.
            return otherDeepLink != null && Equals(Uri, otherDeepLink.Uri);
        }

        public override int GetHashCode()
        {
            if(Uri != null)
                return Uri.GetHashCode();
            
            return 0;
        }

        #region Nested types

        public enum DeepLinkType
        {
            Unknown,
            Predefined,
            Push,
            UniversalLink
        }

        #endregion
    }
}
