/*
 * Offers five awaitable checkpoints: after favoriting, after cooking, after login, and after
 * opening a featured or a weekend recipe. Each may show a notification permission prompt,
 * depending on conditions the implementation checks.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface INotificationPermissionMotivationService
    {
        Task ShowNotificationPermissionMotivationAfterMarkingRecipeAsFavoriteIfNecessary();
        Task ShowNotificationPermissionMotivationAfterHavingCookedRecipeIfNecessary();
        Task ShowNotificationPermissionMotivationAfterLoginIfNecessary();
        Task ShowNotificationPermissionMotivationAfterHavingOpenedFeaturedRecipeIfNecessary();
        Task ShowNotificationPermissionMotivationAfterHavingOpenedWeekendRecipeIfNecessary();
    }
}
