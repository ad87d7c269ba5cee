/*
 * Reports the user's subscription type and handles the gluten-free-only case, including a stored
 * choice to show all recipes. It also lists subscription packages and purchases one, returning a
 * bool for the purchase.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuasaDex.RevenueCat.Core;

namespace CydeRo.Core
{
    public interface ISubscriptionProcessService {
        Task<SubscriptionType> GetSubscriptionType();

        Task<bool> IsGlutenFreeOnlySubscription();
        Task UpdateRecipesChoiceForGlutenFreeSubscription(bool showAllRecipes);
        Task<bool> ShouldShowAllRecipesWithGlutenFreeSubscription();

        Task<IList<INMRCPackage>> GetAvailableSubscriptionPackages();
        Task<bool> PurchaseSubscriptionPackage(INMRCPackage package);
    }
}
