/*
 * Three awaitable, argument-free updates for push notification tags, language and subscription
 * info.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IPushNotificationTagsService
    {
        Task UpdateTags();
        Task UpdateLanguage();
        Task UpdateSubscriptionInfo();
    }
}
