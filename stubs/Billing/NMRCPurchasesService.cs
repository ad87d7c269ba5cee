// Stand-in for the RevenueCat billing service: nobody has bought anything and nothing can be
// bought, unless a test's own call sets PurchaseHandler.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuasaDex.RevenueCat.Core;

namespace QuasaDex.RevenueCat.Droid
{
    public class NMRCPurchasesService : INMRCPurchasesService
    {
        /// <summary>
        /// Decides a purchase in place of the store; while it is null every purchase fails with
        /// PurchaseNotAllowedError. Only a test sets it.
        /// </summary>
        public static Func<INMRCPackage, NMRCPurchaserInfo> PurchaseHandler { get; set; }

        private readonly IList<INMRCPackage> _packages = new List<INMRCPackage>
        {
            new NMRCPackage("cydero.premium.monthly", 6.90m, "CHF", new NMRCPeriod(1, NMRCSubscriptionPeriod.Month), new NMRCPeriod(1, NMRCSubscriptionPeriod.Week)),
            new NMRCPackage("cydero.premium.yearly", 69.00m, "CHF", new NMRCPeriod(1, NMRCSubscriptionPeriod.Year), null)
        };

        public NMRCConfig Config { get; private set; }

        public string AppUserId { get; private set; }

        public void Configure(NMRCConfig config)
        {
            Config = config;
            AppUserId = config.AppUserId;
        }

        public Task IdentifyAsync(string appUserId)
        {
            AppUserId = appUserId;
            return Task.CompletedTask;
        }

        /// <summary>
        /// No purchases, so no subscription to manage.
        /// </summary>
        public Task<NMRCPurchaserInfo> GetPurchaserInfoAsync()
        {
            return Task.FromResult(new NMRCPurchaserInfo());
        }

        public Task<IList<INMRCPackage>> GetPackagesAsync()
        {
            return Task.FromResult(_packages);
        }

        public Task<NMRCPurchaserInfo> PurchasePackageAsync(INMRCPackage package)
        {
            var purchaseHandler = PurchaseHandler;
            if (purchaseHandler == null)
            {
                return Task.FromException<NMRCPurchaserInfo>(new NMRCPurchasesErrorException(NMRCPurchasesErrorCode.PurchaseNotAllowedError, false, "The billing stand-in sells nothing."));
            }
            return Task.FromResult(purchaseHandler(package));
        }

        private class NMRCPackage : INMRCPackage
        {
            public NMRCPackage(string productIdentifier, decimal price, string currencySymbol, NMRCPeriod subscriptionInfo, NMRCPeriod trialInfo)
            {
                ProductIdentifier = productIdentifier;
                Price = price;
                CurrencySymbol = currencySymbol;
                SubscriptionInfo = subscriptionInfo;
                TrialInfo = trialInfo;
            }

            public string ProductIdentifier { get; }

            public decimal Price { get; }

            public string CurrencySymbol { get; }

            public NMRCPeriod SubscriptionInfo { get; }

            public NMRCPeriod TrialInfo { get; }
        }
    }
}
