/*
 * Registers for push notifications and updates the registration only when needed; both calls are
 * awaitable.
 */
using System.Threading.Tasks;

namespace CydeRo.Core {
    public interface IPushNotificationService {
        Task Register();
        Task UpdateRegistrationIfNecessary();
    }
}
