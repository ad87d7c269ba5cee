/*
 * Patterns that recognise universal-link URLs on the production, staging and debug hosts whose
 * path contains /ul/enc/, capturing everything after that segment as the encoded key.
 */
namespace CydeRo.Core
{
    using System.Text.RegularExpressions;

    public static class DeepLinkRegexes
    {
        /// <summary>
        /// Group 1 of each pattern below holds the encoded key.
        /// </summary>
        public const int UlKeyRegexGroupIndex = 1;

        public static readonly Regex UlKeyRegex = new Regex(
            @"https://\w+.samplekitchen.example/\w+/ul/enc/(.*)");

        public static readonly Regex StagingUlKeyRegex = new Regex(
            @"https://\w+\.stagingkitchen\.example/\w+/ul/enc/(.*)");

        public static readonly Regex DebugUlKeyRegex = new Regex(
            @"https://www.debugkitchen.example/\w+/ul/enc/(.*)");
    }
}
