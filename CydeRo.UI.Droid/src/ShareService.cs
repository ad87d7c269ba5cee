/*
 * Shares plain text with a subject through the system share chooser, started from the current top
 * activity.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    public class ShareService : IShareService
    {
        private const string MimeTypeTextPlain = "text/plain";

        public void ShareText(string subject, string text)
        {
            // When there is no top activity, or it is finishing or destroyed, the call silently
            // does nothing.
            if (CurrentActivity == null || CurrentActivity.IsFinishing || CurrentActivity.IsDestroyed) return;

            ShareCompat.IntentBuilder.From(CurrentActivity)
                        .SetText(text)
                        .SetSubject(subject)
                        .SetType(MimeTypeTextPlain)
                        .StartChooser();
        }

        /// <summary>
        /// Resolved from MvvmCross on every access rather than stored.
        /// </summary>
        private Activity CurrentActivity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
    }
}
