using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform;
using QuasaDex.RevenueCat.Core;

namespace CydeRo.Core
{
    /// <summary>
    /// The subscription type comes only from the roles of the stored user token, so it changes
    /// once the backend issues a token with other roles, never through a purchase alone. Packages
    /// and purchases go through the RevenueCat purchases service.
    /// </summary>
    public class SubscriptionProcessService : ISubscriptionProcessService
    {
        private readonly ISecureDataStorageService _secureDataStorageService;
        private readonly IBBTokenService _tokenService;
        private readonly IUserPreferencesDataService _userPreferencesDataService;
        private readonly INMRCPurchasesService _purchasesService;

        public SubscriptionProcessService(ISecureDataStorageService secureDataStorageService,
                                          IBBTokenService tokenService,
                                          IUserPreferencesDataService userPreferencesDataService,
                                          INMRCPurchasesService purchasesService)
        {
            _secureDataStorageService = secureDataStorageService;
            _tokenService = tokenService;
            _userPreferencesDataService = userPreferencesDataService;
            _purchasesService = purchasesService;
        }

        private string MvxTraceTag => nameof(SubscriptionProcessService);

        /// <summary>
        /// None while no user token is stored.
        /// </summary>
        public async Task<SubscriptionType> GetSubscriptionType()
        {
            var token = await GetUserToken().ConfigureAwait(false);
            return token?.SubscriptionType ?? SubscriptionType.None;
        }

        public async Task<bool> IsGlutenFreeOnlySubscription()
        {
            var token = await GetUserToken().ConfigureAwait(false);
            return token != null && token.IsGlutenFreeOnlySubscription();
        }

        public Task UpdateRecipesChoiceForGlutenFreeSubscription(bool showAllRecipes)
        {
            _userPreferencesDataService.ShowAllRecipesWithGlutenfreeSubscription = showAllRecipes;
            return Task.FromResult(true);
        }

        public Task<bool> ShouldShowAllRecipesWithGlutenFreeSubscription()
        {
            return Task.FromResult(_userPreferencesDataService.ShowAllRecipesWithGlutenfreeSubscription);
        }

        public Task<IList<INMRCPackage>> GetAvailableSubscriptionPackages()
        {
            return _purchasesService.GetPackagesAsync();
        }

        /// <summary>
        /// Succeeds only when the purchases service answers with the purchaser's info; a purchase
        /// that does not go through throws NMRCPurchasesErrorException there.
        /// </summary>
        public async Task<bool> PurchaseSubscriptionPackage(INMRCPackage package)
        {
            var purchaserInfo = await _purchasesService.PurchasePackageAsync(package).ConfigureAwait(false);
            var isPurchased = purchaserInfo != null;
            Mvx.TaggedTrace(MvxTraceTag, "Purchase of " + package.ProductIdentifier + (isPurchased ? " completed" : " not completed"));
            return isPurchased;
        }

        /// <summary>
        /// The stored token is read as it is, without a refresh.
        /// </summary>
        private async Task<IBBToken> GetUserToken()
        {
            var tokenData = await _secureDataStorageService.GetUserAuthenticationToken().ConfigureAwait(false);
            return string.IsNullOrEmpty(tokenData) ? null : _tokenService.ParseToken(tokenData);
        }
    }
}
