/*
 * Two-step readiness flag for deep link handling on the UI side.
 */
namespace CydeRo.Core
{
    public enum DeepLinkUIState
    {
        NotReady,
        ReadyForDeepLinks
    }
}
