/*
 * Holds settable UI and logic state for deep-link handling and checks whether a universal link can
 * be handled.
 */
namespace CydeRo.Core
{
    public interface IDeepLinkProcessService
    {
        DeepLinkUIState UIState { get; set; }
        DeepLinkLogicState LogicState { get; set; }

        bool CanHandleUniversalLink(NMDeepLink universalLink);
    }
}
