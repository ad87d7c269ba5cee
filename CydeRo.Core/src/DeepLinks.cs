/*
 * Fixed custom-scheme links for in-app destinations; incoming predefined links are compared
 * against these by Uri to decide which tab or screen to open.
 */
namespace CydeRo.Core
{
    public static class DeepLinks
    {
        /// <summary>
        /// Each is built with type Predefined, and the target name sits in the URI host.
        /// </summary>
        public static readonly NMDeepLink OpenCookbook =
            NMDeepLink.CreatePredefinedDeeplinkWithUrlString(
                "x-samplekitchen-recipes://cookbook");

        public static readonly NMDeepLink OpenSearch =
            NMDeepLink.CreatePredefinedDeeplinkWithUrlString(
                "x-samplekitchen-recipes://search");

        public static readonly NMDeepLink OpenToday =
            NMDeepLink.CreatePredefinedDeeplinkWithUrlString(
                "x-samplekitchen-recipes://today");

        public static readonly NMDeepLink OpenNewspaper =
            NMDeepLink.CreatePredefinedDeeplinkWithUrlString(
                "x-samplekitchen-recipes://newspaper");
    }
}
