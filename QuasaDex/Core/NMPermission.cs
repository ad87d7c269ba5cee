using System.Threading.Tasks;

namespace QuasaDex.Core.Core
{
    /// <summary>
    /// Notifications need no runtime permission on Android, so the app's notification
    /// permissions are the same value as LocalNotification there. ExternalStorageRead is the
    /// storage permission that BackgroundFileTransfer also asks for.
    /// </summary>
    public enum NMPermission
    {
        Camera,
        Microphone,
        LocalNotification,
        SendNotification,
        UpdateLocation,
        BackgroundLocation,
        BackgroundFileTransfer,
        MatchUserWithLabel,
        Notifications = LocalNotification,
        PushNotifications = LocalNotification,
        ProvisionalPushNotifications = LocalNotification,
        ExternalStorageRead = BackgroundFileTransfer
    }

    /// <summary>
    /// Callers spell the same states in several ways; the spellings are aliases of one value.
    /// </summary>
    public enum NMPermissionStatus
    {
        NotDetermined,
        Granted,
        Denied,
        Provisional,
        NotApplicable,
        Undetermined = NotDetermined,
        Allowed = Granted,
        Authorized = Granted
    }

    public interface INMPermissionService
    {
        Task<NMPermissionStatus> GetPermissionStatus(NMPermission permission);

        Task<NMPermissionStatus> RequestPermission(NMPermission permission);

        bool CanOpenSystemSettings();

        void OpenSystemSettings();
    }

    /// <summary>
    /// Base of the platform permission services.
    /// </summary>
    public abstract class AbstractNMPermissionService : INMPermissionService
    {
        public abstract Task<NMPermissionStatus> GetPermissionStatus(NMPermission permission);

        public abstract Task<NMPermissionStatus> RequestPermission(NMPermission permission);

        public abstract bool CanOpenSystemSettings();

        public abstract void OpenSystemSettings();
    }
}
