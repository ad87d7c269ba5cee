using System;
using System.Collections.Generic;
using System.Linq;

namespace QuasaDex.Misc.Core.ExtensionMethods
{
    public static class UriExtensionMethods
    {
        /// <summary>
        /// Returns the uri with the query parameter set to the value: an existing parameter of that
        /// name is replaced, otherwise the parameter is appended. Key and value are escaped.
        /// </summary>
        public static Uri AddOrReplaceQueryParameter(this Uri uri, string key, string value)
        {
            var parameter = Uri.EscapeDataString(key) + "=" + Uri.EscapeDataString(value ?? string.Empty);
            var parameters = uri.Query.TrimStart('?')
                .Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(p => Uri.UnescapeDataString(p.Split('=')[0]) != key)
                .Concat(new[] { parameter });

            var builder = new UriBuilder(uri) { Query = string.Join("&", parameters) };
            return builder.Uri;
        }

        /// <summary>
        /// The segments of the path as they stand in the uri, without slashes: "/ulink/recipe/12"
        /// gives "ulink", "recipe", "12".
        /// </summary>
        public static IList<string> GetPaths(this Uri uri)
        {
            return uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
