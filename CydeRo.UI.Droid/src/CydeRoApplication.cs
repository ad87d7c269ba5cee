/*
 * Process-wide application object. On creation it registers Adjust activity tracking, starts the
 * Marketing Cloud SDK, and then serves as the SDK's callback target. SDK startup is asynchronous.
 * Complete logs the result. Ready receives the SDK instance, stores it in a shared service,
 * registers for token refreshes, forwards the current push token to Adjust, and then pushes tags,
 * language and subscription info. Later token changes come through OnTokenRefreshed and follow the
 * same Adjust path. GetNotificationPendingIntent decides which screen a tapped notification opens.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using CydeRo.Core;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Messages.Push;
using Com.Salesforce.Marketingcloud.Notifications;
using MvvmCross.Platform;
using QuasaDex.Adjust.Droid;
using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
    [Application]
    public class CydeRoApplication : NMApplication, Com.Salesforce.Marketingcloud.Notifications.NotificationManager.INotificationLaunchIntentProvider, MarketingCloudSdk.IInitializationListener, MarketingCloudSdk.IWhenReadyListener, PushMessageManager.IPushTokenRefreshListener
    {
        /// <summary>
        /// Tag for every trace line this class writes about the SDK.
        /// </summary>
        const string MarketingCloudLogTag = "MARKETINGCLOUD";

        public CydeRoApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // ConfigureMarketingCloudSdk resolves IConfigurationService from the Mvx container, so
            // the container must already hold it at this point.
            InitializeAdjust();
            ConfigureMarketingCloudSdk();
        }

        private void InitializeAdjust()
        {
            // Registered once here, so its callbacks see each activity created after this point.
            RegisterActivityLifecycleCallbacks(new NMAdjustActivityLifecycleCallbacks());
        }

        private void UpdatePushTokenInAdjust(string pushToken)
        {
            Mvx.Resolve<IAdjustTrackingService>().SetPushToken(pushToken);
        }

        private void ConfigureMarketingCloudSdk()
        {
            var configurationService = Mvx.Resolve<IConfigurationService>();
            // Builds the SDK config from values in the configuration service. This object is
            // passed as the notification launch-intent provider, so notification taps go through
            // GetNotificationPendingIntent.
            var marketingCloudConfig = MarketingCloudConfig.InvokeBuilder()
                .SetAccessToken(configurationService.MarketingCloudAccessToken)
                .SetApplicationId(configurationService.MarketingCloudApplicationId)
                .SetGcmSenderId(configurationService.GcmSenderId)
                .SetNotificationChannelName(configurationService.NotificationChannelName)
                .SetNotificationLaunchIntentProvider(this)
                .SetNotificationSmallIconResId(2131230809)
                .Build();

            // Init reports its result to Complete, and RequestSdk later hands the instance to
            // Ready. Both callbacks target this object.
            MarketingCloudSdk.Init(this, marketingCloudConfig, this);
            MarketingCloudSdk.RequestSdk(this);
        }

        public PendingIntent GetNotificationPendingIntent(Context context, NotificationMessage notification)
        {
            var intent = new Intent(context, typeof(BBRootView));
            // ClearTop reuses an existing BBRootView in the task and finishes the activities above
            // it, instead of stacking a new copy on top.
            intent.AddFlags(ActivityFlags.ClearTop);

            // Request code 0 together with CancelCurrent means each call cancels the earlier
            // pending intent and issues a fresh one.
            return PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.CancelCurrent);
        }

        public void Complete(InitializationStatus initializationStatus)
        {
            // Status values other than Failed and Success produce no trace.
            if (initializationStatus.InvokeStatus() == InitializationStatus.Status.Failed)
            {
                Mvx.TaggedTrace(MarketingCloudLogTag, "Failed to initialize MarketingCloudSDK");
            }
            else if (initializationStatus.InvokeStatus() == InitializationStatus.Status.Success)
            {
                Mvx.TaggedTrace(MarketingCloudLogTag, "Successfully initialized MarketingCloudSDK");
            }
        }

        public void Ready(MarketingCloudSdk sdk)
        {
            Mvx.TaggedTrace(MarketingCloudLogTag, "Received MarketingCloudSDK instance for further processing");
            // Stored on the singleton registered in Setup, so other services that resolve it can
            // reach the same SDK instance.
            Mvx.Resolve<IMarketingCloudSdkInstanceService>().Sdk = sdk;

            var pushMessageManager = sdk.PushMessageManager;
            pushMessageManager?.RegisterTokenRefreshListener(this);

            // When the manager is null, neither the refresh listener nor the Adjust token update
            // happens; only a trace line is written.
            if (pushMessageManager != null)
            {
                string pushToken = sdk.PushMessageManager.PushToken;
                UpdatePushTokenInAdjust(pushToken);
                Mvx.TaggedTrace(MarketingCloudLogTag, "PushMessageManager available. Push Token: " + pushToken);
            }
            else
            {
                Mvx.TaggedTrace(MarketingCloudLogTag, "PushMessageManager not yet available");
            }

            // We have to do this here to update the SDK token. Some tags cannot be updated before initialization
            Mvx.Resolve<IPushNotificationTagsService>().UpdateTags();
            // These run after the SDK is stored above, so the tags service can reach it through
            // the shared instance service.
            Mvx.Resolve<IPushNotificationTagsService>().UpdateLanguage();
            Mvx.Resolve<IPushNotificationTagsService>().UpdateSubscriptionInfo();
        }

        public void OnTokenRefreshed(string pushToken)
        {
            // Keeps Adjust's push token in step with each new token the SDK reports after Ready.
            UpdatePushTokenInAdjust(pushToken);
        }
    }
}
