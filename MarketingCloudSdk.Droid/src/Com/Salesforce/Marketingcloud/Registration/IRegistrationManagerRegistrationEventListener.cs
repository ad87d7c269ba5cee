using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Salesforce.Marketingcloud.Registration
{
    /// <java-name>com/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener</java-name>
    [Register("com/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener", "", "Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListenerInvoker")]
    public interface IRegistrationManagerRegistrationEventListener : IJavaObject
    {

        /// <java-name>onRegistrationReceived</java-name>
        [Register("onRegistrationReceived", "(Lcom/salesforce/marketingcloud/registration/Registration;)V", "GetOnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListenerInvoker, MarketingCloudSdk.Droid")]
        void OnRegistrationReceived(global::Com.Salesforce.Marketingcloud.Registration.Registration p0);
    }
}
