// Stand-in for the push-messaging SDK's push message manager (com.salesforce.marketingcloud.messages.push),
// which the binding copy in 004 does not hold. No push service is reached here, so there is no push
// token; token-refresh listeners are kept.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages.Push
{
    [Register ("com/salesforce/marketingcloud/messages/push/PushMessageManager", DoNotGenerateAcw = true)]
    public class PushMessageManager : Java.Lang.Object
    {
        readonly List<IPushTokenRefreshListener> listeners = new List<IPushTokenRefreshListener> ();

        internal PushMessageManager () { }

        public string PushToken => null;

        public void RegisterTokenRefreshListener (IPushTokenRefreshListener listener) => listeners.Add (listener);
        public void UnregisterTokenRefreshListener (IPushTokenRefreshListener listener) => listeners.Remove (listener);

        [Register ("com/salesforce/marketingcloud/messages/push/PushMessageManager$PushTokenRefreshListener", "", "Com.Salesforce.Marketingcloud.Messages.Push.PushMessageManager/IPushTokenRefreshListenerInvoker")]
        public interface IPushTokenRefreshListener : IJavaObject
        {
            void OnTokenRefreshed (string token);
        }
    }
}
