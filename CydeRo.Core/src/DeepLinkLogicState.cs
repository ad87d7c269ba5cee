/*
 * Two-step readiness flag for deep link handling on the logic side.
 */
namespace CydeRo.Core
{
    public enum DeepLinkLogicState
    {
        NotReady,
        ReadyForDeepLinks
    }
}
