/*
 * Builds and reads MvvmCross presentation bundles whose flags are marked only by the presence of
 * fixed keys. Values are always empty strings and only ContainsKey is checked. The create methods
 * make bundles for view-model requests, and the matching predicates inspect a request's
 * PresentationValues.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public static class NMPresentationBundle
    {
        const string ShouldForceModalPresentationKey = "a35efe06-0486-11ea-b472-f73b7c9238b9";
        const string ShouldWrapInContainerKey = "a1a535c6-0486-11ea-b038-6f09dd6c7033";
        const string ShouldHandleOptionalModalViewAsModalViewKey = "a0dfcc5a-0486-11ea-9b9a-6b28df7832f0";

        public static IMvxBundle CreateOptionalModalPresentationBundle(bool shouldHandleOptionalModalViewAsModalView)
        {
            var bundle = new MvxBundle();
            // Passing false yields an empty bundle, not null, which the predicate reads as false.
            if (shouldHandleOptionalModalViewAsModalView)
            {
                bundle.Data.Add(ShouldHandleOptionalModalViewAsModalViewKey, string.Empty);
            }
            return bundle;
        }

        public static bool ShouldHandleOptionalModalViewAsModalView(MvxViewModelRequest request)
        {
            return request.PresentationValues != null && request.PresentationValues.ContainsKey(ShouldHandleOptionalModalViewAsModalViewKey);
        }

        public static IMvxBundle CreateForceModalPresentationBundle(bool shouldWrapInContainer = true)
        {
            var bundle = new MvxBundle();
            // The force-modal key is always added; the wrap key is added only when asked, and the
            // default is true.
            bundle.Data.Add(ShouldForceModalPresentationKey, string.Empty);
            if (shouldWrapInContainer)
            {
                bundle.Data.Add(ShouldWrapInContainerKey, string.Empty);
            }
            return bundle;
        }

        public static bool IsForceFormSheetModalPresentation(MvxViewModelRequest request)
        {
            return request.PresentationValues != null && request.PresentationValues.ContainsKey(ShouldForceModalPresentationKey);
        }

        public static bool ShouldWrapInContainer(MvxViewModelRequest request)
        {
            // Unlike the other two checks, this one accepts a null request and defaults to true;
            // once values exist, a missing key gives false, e.g. for a bundle from
            // CreateOptionalModalPresentationBundle.
            if (request == null || request.PresentationValues == null)
            {
                return true;
            }
            return request.PresentationValues.ContainsKey(ShouldWrapInContainerKey);
        }
    }
}
