using System.Threading.Tasks;
using CydeRo.Core;
using QuasaDex.Core.Core;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// On Android the Marketing Cloud SDK registers the device for push itself. Registration here
    /// hands the SDK's current push token on to Adjust, as CydeRoApplication does when the SDK
    /// becomes ready; before that there is no token and nothing is done.
    /// </summary>
    public class PushNotificationService : AbstractPushNotificationService
    {
        private readonly IMarketingCloudSdkInstanceService _marketingCloudSdkInstanceService;
        private readonly IAdjustTrackingService _adjustTrackingService;

        public PushNotificationService(INMPermissionService permissionService, IMarketingCloudSdkInstanceService marketingCloudSdkInstanceService, IAdjustTrackingService adjustTrackingService)
            : base(permissionService)
        {
            _marketingCloudSdkInstanceService = marketingCloudSdkInstanceService;
            _adjustTrackingService = adjustTrackingService;
        }

        protected override Task PerformPlatformRegistration()
        {
            var pushToken = _marketingCloudSdkInstanceService.Sdk?.PushMessageManager?.PushToken;
            if (pushToken != null)
            {
                _adjustTrackingService.SetPushToken(pushToken);
            }

            return Task.CompletedTask;
        }
    }
}
