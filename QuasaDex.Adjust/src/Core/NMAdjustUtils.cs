/*
 * Turns a universal link whose path starts with /ulink/ into a deep link under a given scheme, and
 * returns null for any other link.
 */
using System;
using System.Collections.Generic;
using QuasaDex.Misc.Core.ExtensionMethods;

namespace QuasaDex.Adjust.Core
{
    public static class NMAdjustUtils
    {
        private const string AdjustLinkPrefix = "/ulink/";
        private const int AdjustLinkFirstDeepLinkPathComponentIndex = 1;

        public static Uri ConvertUniversalLinkToDeepLink(Uri universalLink, string deepLinkScheme)
        {
            Uri deepLink = null;
            if (IsAdjustLink(universalLink))
            {
                deepLink = CreateDeepLinkFromAdjustLink(universalLink, deepLinkScheme);
            }

            return deepLink;
        }

        private static bool IsAdjustLink(Uri uri)
        {
            // The match ignores case, so /ULink/ also counts.
            return uri.AbsolutePath.StartsWith(AdjustLinkPrefix, StringComparison.OrdinalIgnoreCase);
        }

        private static Uri CreateDeepLinkFromAdjustLink(Uri universalLink, string deepLinkScheme)
        {
            IList<string> pathComponents = universalLink.GetPaths();
            string deepLinkString = deepLinkScheme;

            for (int i = AdjustLinkFirstDeepLinkPathComponentIndex; i < pathComponents.Count; i ++)
            {
                if (i > AdjustLinkFirstDeepLinkPathComponentIndex)
                {
                    deepLinkString += "/";
                }

                deepLinkString += pathComponents[i];
            }

            if (!string.IsNullOrEmpty(universalLink.Query))
            {
                // Uri.Query keeps its leading ?, so it is appended unchanged.
                deepLinkString += universalLink.Query;
            }

            // Throws UriFormatException if the joined string is not a valid URI.
            return new Uri(deepLinkString);
        }
    }
}
