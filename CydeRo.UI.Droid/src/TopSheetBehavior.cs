using Android.Views;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// A sheet that slides down from the top, the counterpart of the bottom sheet behaviour. The app
    /// uses its callback type, through TopSheetBehaviorCallback.
    /// </summary>
    public class TopSheetBehavior
    {
        public abstract class TopSheetCallback
        {
            public abstract void OnSlide(View sheet, float slideOffset, bool isOpening);

            public abstract void OnStateChanged(View sheet, int newState);
        }
    }
}
