// Stand-in for the push-messaging SDK's notification classes (com.salesforce.marketingcloud.notifications),
// which the binding copy in 004 does not hold: the manager's launch-intent provider interface and the
// message it is given. Plain.
using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Notifications
{
    [Register ("com/salesforce/marketingcloud/notifications/NotificationManager", DoNotGenerateAcw = true)]
    public abstract class NotificationManager : Java.Lang.Object
    {
        protected NotificationManager () { }

        [Register ("com/salesforce/marketingcloud/notifications/NotificationManager$NotificationLaunchIntentProvider", "", "Com.Salesforce.Marketingcloud.Notifications.NotificationManager/INotificationLaunchIntentProviderInvoker")]
        public interface INotificationLaunchIntentProvider : IJavaObject
        {
            PendingIntent GetNotificationPendingIntent (Context context, NotificationMessage notificationMessage);
        }
    }

    [Register ("com/salesforce/marketingcloud/notifications/NotificationMessage", DoNotGenerateAcw = true)]
    public class NotificationMessage : Java.Lang.Object
    {
        protected NotificationMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
