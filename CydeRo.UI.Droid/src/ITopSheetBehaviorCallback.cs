/*
 * Declares slide and state-change callbacks, each receiving the sheet View plus an offset or a
 * state.
 */
using Android.Views;

namespace CydeRo.UI.Droid
{
	public interface ITopSheetBehaviorCallback
	{
		void OnSlide(View sheet, float slideOffset);

		void OnStateChanged(View sheet, int newState);
	}
}
