/*
 * Requests or refreshes push notification registration, with the permission service deciding
 * whether the platform step runs. Register asks the user for permission, while
 * UpdateRegistrationIfNecessary only reads the current statuses without prompting; both hand off
 * to PerformPlatformRegistration, which subclasses implement.
 */
using System.Threading.Tasks;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
	public abstract class AbstractPushNotificationService: IPushNotificationService
	{
		private readonly INMPermissionService _permissionService;

		protected AbstractPushNotificationService(INMPermissionService platformPermissionService)
		{
			_permissionService = platformPermissionService;
		}

		public async Task Register()
		{
			var permissionStatus = await _permissionService.RequestPermission(NMPermission.PushNotifications);
			if (permissionStatus == NMPermissionStatus.Allowed)
			{
				await PerformPlatformRegistration();
			}
		}

		public async Task UpdateRegistrationIfNecessary()
		{
			var provisionalPermissionStatus = await _permissionService.GetPermissionStatus(NMPermission.ProvisionalPushNotifications);
			var permissionStatus = await _permissionService.GetPermissionStatus(NMPermission.PushNotifications);
			// Either provisional or full permission is enough to re-register, so a provisionally
			// allowed user stays registered.
			if(provisionalPermissionStatus == NMPermissionStatus.Allowed || permissionStatus == NMPermissionStatus.Allowed)
			{
				await PerformPlatformRegistration();
			}
		}

		protected abstract Task PerformPlatformRegistration();
	}
}
