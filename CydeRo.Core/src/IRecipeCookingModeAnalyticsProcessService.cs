/*
 * Records cooking-mode analytics across a session: the start, each displayed step out of a total,
 * gesture use and the end.
 */
namespace CydeRo.Core
{
    public interface IRecipeCookingModeAnalyticsProcessService
    {
        bool StartedCookingMode();
        void DisplayedCookingModeStep(int step, int totalSteps);
        void DidUseHitBySpoonGesture();
        void EndedCookingMode();
    }
}
