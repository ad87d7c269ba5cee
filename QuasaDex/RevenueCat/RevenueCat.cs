using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuasaDex.RevenueCat.Core
{
    /// <summary>
    /// The billing service (RevenueCat) that sells the subscriptions.
    /// </summary>
    public interface INMRCPurchasesService
    {
        void Configure(NMRCConfig config);

        /// <summary>
        /// Makes the purchases from now on count for this user.
        /// </summary>
        Task IdentifyAsync(string appUserId);

        /// <summary>
        /// The current user's purchases; null when the service cannot tell.
        /// </summary>
        Task<NMRCPurchaserInfo> GetPurchaserInfoAsync();

        /// <summary>
        /// The subscription packages offered for sale.
        /// </summary>
        Task<IList<INMRCPackage>> GetPackagesAsync();

        /// <summary>
        /// Buys the package; throws NMRCPurchasesErrorException when the purchase does not go
        /// through.
        /// </summary>
        Task<NMRCPurchaserInfo> PurchasePackageAsync(INMRCPackage package);
    }

    public class NMRCConfig
    {
        public NMRCConfig(string apiKey, bool debugLogsEnabled, string appUserId = null)
        {
            ApiKey = apiKey;
            DebugLogsEnabled = debugLogsEnabled;
            AppUserId = appUserId;
        }

        public string ApiKey { get; }

        public bool DebugLogsEnabled { get; }

        public string AppUserId { get; set; }
    }

    public class NMRCPurchaserInfo
    {
        /// <summary>
        /// Where the user manages the subscriptions; null when there is none.
        /// </summary>
        public Uri ManagementURL { get; set; }
    }

    public interface INMRCPackage
    {
        string ProductIdentifier { get; }

        decimal Price { get; }

        string CurrencySymbol { get; }

        NMRCPeriod SubscriptionInfo { get; }

        /// <summary>
        /// Null when the package has no free trial.
        /// </summary>
        NMRCPeriod TrialInfo { get; }
    }

    /// <summary>
    /// A length of time such as 12 months.
    /// </summary>
    public class NMRCPeriod
    {
        public NMRCPeriod(int number, NMRCSubscriptionPeriod unit)
        {
            Number = number;
            Unit = unit;
        }

        public int Number { get; }

        public NMRCSubscriptionPeriod Unit { get; }
    }

    public enum NMRCSubscriptionPeriod
    {
        Day,
        Week,
        Month,
        Year
    }

    public enum NMRCPurchasesErrorCode
    {
        UnknownError,
        PurchaseCancelledError,
        StoreProblemError,
        PurchaseNotAllowedError,
        PurchaseInvalidError,
        ProductNotAvailableForPurchaseError,
        ReceiptAlreadyInUseError,
        NetworkError,
        InsufficientPermissionsError,
        PaymentPendingError,
        OperationAlreadyInProgressError
    }

    public class NMRCPurchasesErrorException : Exception
    {
        public NMRCPurchasesErrorException(NMRCPurchasesErrorCode purchasesErrorCode, bool userCancelled, string message = null)
            : base(message ?? purchasesErrorCode.ToString())
        {
            PurchasesErrorCode = purchasesErrorCode;
            UserCancelled = userCancelled;
        }

        public NMRCPurchasesErrorCode PurchasesErrorCode { get; }

        public bool UserCancelled { get; }
    }
}
