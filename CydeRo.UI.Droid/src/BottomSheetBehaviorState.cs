using Google.Android.Material.BottomSheet;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Positions of the filter sheet, as the bottom sheet behaviour states FilterBottomSheetView
    /// sets and moves to. Exhibited shows the sheet at its peek height, which is the behaviour's
    /// collapsed state; HalfExpanded opens it, which with fit-to-contents off is the expanded
    /// state.
    /// </summary>
    public enum BottomSheetBehaviorState
    {
        Collapsed = BottomSheetBehavior.StateCollapsed,
        Exhibited = BottomSheetBehavior.StateCollapsed,
        HalfExpanded = BottomSheetBehavior.StateExpanded
    }
}
