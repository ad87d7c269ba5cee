/*
 * Tracks whether something is yet to show, showing, or already shown.
 */
namespace CydeRo.Core
{
    public enum DisplayState
    {
        HasNotBeenDisplayed,
        IsCurentlyBeingDisplayed,
        HasBeenDisplayed
    }
}
