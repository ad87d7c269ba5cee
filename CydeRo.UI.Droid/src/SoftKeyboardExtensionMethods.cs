/*
 * Extension methods that show or hide the on-screen keyboard through the system input method
 * manager, either for an activity's focused view or for a given text field. Each method looks the
 * manager up again on every call and does nothing if the service is not an InputMethodManager; the
 * boolean result of the manager call is discarded.
 */
using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using Android.Widget;

namespace CydeRo.UI.Droid
{
    public static class SoftKeyboardExtensionMethods
    {
        /// <summary>
        /// Hides the keyboard of the focused view; with no focus nothing happens.
        /// </summary>
        public static void CloseSoftKeyboard(this Activity activity)
        {
            var inputMethodManager = activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
            _ = inputMethodManager?.HideSoftInputFromWindow(activity.CurrentFocus?.WindowToken, HideSoftInputFlags.None);
        }

        public static void CloseSoftKeyboard(this EditText editText)
        {
            var inputMethodManager = editText.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
            _ = inputMethodManager?.HideSoftInputFromWindow(editText.WindowToken, HideSoftInputFlags.None);
        }

        public static void OpenSoftKeyboard(this EditText editText)
        {
            var inputMethodManager = editText.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
            // Implicit marks the request as one the user did not ask for directly, so the system
            // may decline to show the keyboard.
            _ = inputMethodManager?.ShowSoftInput(editText, ShowFlags.Implicit);
        }
    }
}
