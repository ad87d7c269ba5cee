/*
 * Opens the system chooser for a mailto intent from the current top activity. The intent has one
 * recipient, a subject and optionally a body. The overloads differ in chooser title and in how
 * they handle a missing mail app. The subject-only overload swallows ActivityNotFoundException and
 * then calls the completion handler. The overload with a body calls the handler only after the
 * chooser starts, and turns that exception into a generic one.
 */
using Android.App;
using Android.Content;
using Android.Net;
using MvvmCross.Platform;
using CydeRo.Core;
using MvvmCross.Platform.Droid.Platform;
using QuasaDex.Resources.Core;

namespace CydeRo.UI.Droid
{
    public class MailService : IMailService
    {   
        Activity CurrentActivity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
        
        public void SendEmail(string email, string subject, System.Action completionHandler)
        {
            try
            {
                // ActionSendto with bare "mailto:" data limits the chooser to email apps. The
                // address itself goes in ExtraEmail as an array.
                var intent = new Intent(Intent.ActionSendto, Uri.Parse("mailto:"));
                intent.PutExtra(Intent.ExtraEmail, new[] { email });
                intent.PutExtra(Intent.ExtraSubject, subject);

                CurrentActivity.StartActivity(Intent.CreateChooser(intent, NMResources.GetString("RatingFeedbackChooserTitle")));
            }
            catch (ActivityNotFoundException)
            {
				
            }
           

            // Runs whether or not the chooser could be started.
            completionHandler?.Invoke();
        }
        
        public void SendEmail(string email, string subject, string body, System.Action completionHandler)
        {
            try
            {
                var intent = new Intent(Intent.ActionSendto, Uri.Parse("mailto:"));
                intent.PutExtra(Intent.ExtraEmail, new[] { email });
                intent.PutExtra(Intent.ExtraSubject, subject);
                intent.PutExtra(Intent.ExtraText, body);

                CurrentActivity.StartActivity(Intent.CreateChooser(intent, NMResources.GetString("UserProfileDeleteAccountChooseEmailBrowser")));

                completionHandler?.Invoke();
            }
            catch (ActivityNotFoundException)
            {
                throw new System.Exception("Activity NOT found exception...");
            }
        }

    }
}
