// Stand-in for the AndroidX Core binding (not served here): ContextCompat, ActivityCompat, ShareCompat
// and ViewCompat. Permission checks answer granted; no resources are read here, so a colour resource
// is 0 and a drawable resource is an empty drawable.
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace AndroidX.Core.Content
{
    [Register ("androidx/core/content/ContextCompat", DoNotGenerateAcw = true)]
    public class ContextCompat : Java.Lang.Object
    {
        protected ContextCompat () { }

        public static Permission CheckSelfPermission (Context context, string permission) => Permission.Granted;
        public static int GetColor (Context context, int id) => context.GetColor (id);
        /// <summary>
        /// The id is ignored and each call gives a new ColorDrawable; AndroidX loads the resource
        /// and throws for an id that does not exist.
        /// </summary>
        public static Drawable GetDrawable (Context context, int id) => new ColorDrawable ();
    }
}

namespace AndroidX.Core.App
{
    [Register ("androidx/core/app/ActivityCompat", DoNotGenerateAcw = true)]
    public class ActivityCompat : AndroidX.Core.Content.ContextCompat
    {
        protected ActivityCompat () { }

        /// <summary>Every permission is granted here: the activity's OnRequestPermissionsResult is
        /// posted at once, all granted.</summary>
        public static void RequestPermissions (Activity activity, string [] permissions, int requestCode) => activity.RequestPermissions (permissions, requestCode);
        public static bool ShouldShowRequestPermissionRationale (Activity activity, string permission) => activity.ShouldShowRequestPermissionRationale (permission);
    }

    [Register ("androidx/core/app/ShareCompat", DoNotGenerateAcw = true)]
    public class ShareCompat : Java.Lang.Object
    {
        [Register ("androidx/core/app/ShareCompat$IntentBuilder", DoNotGenerateAcw = true)]
        public class IntentBuilder : Java.Lang.Object
        {
            readonly Activity activity;

            IntentBuilder (Activity activity) { this.activity = activity; }

            public static IntentBuilder From (Activity launchingActivity) => new IntentBuilder (launchingActivity);

            /// <summary>
            /// Made once per builder; the AndroidX builder also adds calling package and calling
            /// activity extras, which this one leaves out.
            /// </summary>
            public Intent Intent { get; } = new Intent (Intent.ActionSend);

            public IntentBuilder SetText (string text)
            {
                Intent.PutExtra (Intent.ExtraText, text);
                return this;
            }

            public IntentBuilder SetSubject (string subject)
            {
                Intent.PutExtra (Intent.ExtraSubject, subject);
                return this;
            }

            public IntentBuilder SetType (string mimeType)
            {
                Intent.Type = mimeType;
                return this;
            }

            public void StartChooser () => activity.StartActivity (Intent.CreateChooser (Intent, null));
        }
    }
}

namespace AndroidX.Core.View
{
    [Register ("androidx/core/view/ViewCompat", DoNotGenerateAcw = true)]
    public class ViewCompat : Java.Lang.Object
    {
        protected ViewCompat () { }

        /// <summary>
        /// Does nothing here; AndroidX sets the view's nested scrolling flag.
        /// </summary>
        public static void SetNestedScrollingEnabled (Android.Views.View view, bool enabled) { }
        public static void SetBackground (Android.Views.View view, Drawable background) => view.Background = background;
    }
}
