/*
 * Passes TopSheetBehavior slide and state events on to an ITopSheetBehaviorCallback. The receiver
 * is held through a weak reference, so this callback does not keep it alive. Once the receiver is
 * collected, events are ignored.
 */
using System;
using Android.Views;

namespace CydeRo.UI.Droid
{
    public class TopSheetBehaviorCallback : TopSheetBehavior.TopSheetCallback
    {
        private readonly WeakReference<ITopSheetBehaviorCallback> _sheetBehaviorCallback;

        public TopSheetBehaviorCallback(ITopSheetBehaviorCallback sheetBehaviorCallback)
        {
            _sheetBehaviorCallback = new WeakReference<ITopSheetBehaviorCallback>(sheetBehaviorCallback);
        }

        /// <summary>
        /// The isOpening flag is not passed on; the receiver gets only the sheet and the offset.
        /// </summary>
        public override void OnSlide(View sheet, float slideOffset, bool isOpening)
        {
            ITopSheetBehaviorCallback callback = null;
            // Comparing with true treats a null field, where ?. yields null, the same as a
            // collected target.
            if (_sheetBehaviorCallback?.TryGetTarget(out callback) == true)
            {
                callback.OnSlide(sheet, slideOffset);
            }
        }
        
        public override void OnStateChanged(View sheet, int newState)
        {
            ITopSheetBehaviorCallback callback = null;
            if (_sheetBehaviorCallback?.TryGetTarget(out callback) == true)
            {
                callback.OnStateChanged(sheet, newState);
            }
        }
    }
}
