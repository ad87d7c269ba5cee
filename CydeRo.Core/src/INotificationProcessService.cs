/*
 * Reads the list of notification settings and writes them back either as a whole list or one
 * setting at a time.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface INotificationProcessService
    {
        Task<IList<NotificationSetting>> GetNotificationSettings();
        Task UpdateNotificationSettings(IList<NotificationSetting> notificationSettings);
        Task UpdateNotificationSetting(NotificationSetting notificationSetting);
    }
}
