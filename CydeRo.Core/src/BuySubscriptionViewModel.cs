/*
 * Drives the subscription purchase screen. On construction it loads the available packages into
 * view items. When a package is chosen it runs the store purchase and maps purchase errors to
 * alerts. After a successful purchase it polls the backend until the subscription type in the
 * stored authentication token changes. The polling is bounded by a 30-second cancellation source,
 * which is also cancelled when the view disappears. IsLoading is switched on around both the
 * purchase and the polling so the view can show progress.
 */
using System;
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Resources.Core;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuasaDex.RevenueCat.Core;
using System.Threading;

namespace CydeRo.Core
{
    public class BuySubscriptionViewModel : TrackingViewModel
    {
        #region Private constants

        /// <summary>
        /// Upper bound for the post-purchase token polling. It is passed to the
        /// CancellationTokenSource constructor, so cancellation is requested automatically after 30
        /// s.
        /// </summary>
        private const int TimeoutForFetchingUpdatedTokenInMillis = 30000;

        /// <summary>
        /// Pause between token refreshes while the subscription type has not changed yet. With the
        /// 30 s timeout and instant refreshes, this allows about six refreshes.
        /// </summary>
        private const int DelayForCheckingForUpdatedTokenInMillis = 5000;

        #endregion

        #region Private fields

        private readonly ISubscriptionProcessService _subscriptionProcessService;

        private readonly IWebViewUrlProcessService _webViewUrlProcessService;

        private readonly INMAlertService _alertService;

        private readonly IAuthenticationProcessService _authenticationProcessService;

        private readonly ISecureDataStorageService _secureDataStorageService;

        private readonly IBBTokenService _tokenService;

        private readonly IExceptionReportingService _exceptionReportingService;

        private readonly IAdjustTrackingService _adjustTrackingService;

        /// <summary>
        /// Created anew for each successful purchase and set to null when the view disappears. Only
        /// one polling run is tracked at a time, because a later purchase overwrites the reference.
        /// </summary>
        private CancellationTokenSource CancellationTokenSource;

        #endregion

        #region View bindings

        private bool _isLoading;
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        private IList<SubscriptionPackageViewItem> _packageViewItems;
        public IList<SubscriptionPackageViewItem> PackageViewItems
        {
            get { return _packageViewItems; }
            set
            {
                _packageViewItems = value;
                RaisePropertyChanged(() => PackageViewItems);
            }
        }

        #endregion

        #region Lifecycle

        public BuySubscriptionViewModel(ISubscriptionProcessService subscriptionProcessService,
                                        IWebViewUrlProcessService webViewUrlProcessService,
                                        INMAlertService alertService,
                                        IAuthenticationProcessService authenticationProcessService,
                                        ISecureDataStorageService secureDataStorageService,
                                        IBBTokenService tokenService,
                                        IExceptionReportingService exceptionReportingService,
                                        IAdjustTrackingService adjustTrackingService)
        {
            _subscriptionProcessService = subscriptionProcessService;
            _webViewUrlProcessService = webViewUrlProcessService;
            _alertService = alertService;
            _authenticationProcessService = authenticationProcessService;
            _secureDataStorageService = secureDataStorageService;
            _tokenService = tokenService;
            _exceptionReportingService = exceptionReportingService;
            _adjustTrackingService = adjustTrackingService;

            Title = NMResources.GetString("ObvaDorSubscription");

            // InitializeViewItems is started without awaiting, so the constructor returns before
            // packages arrive. PackageViewItems stays null until the fetch completes, and stays
            // null if the fetch throws an NMException.
            InitializeViewItems();
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();

            // Cancelling stops the polling loop at its next entry. A Task.Delay already running is
            // not cut short, because it gets no token.
            if (CancellationTokenSource != null)
            {
                CancellationTokenSource.Cancel();
                CancellationTokenSource = null;
            }
        }

        #endregion

        #region Commands

        public MvxAsyncCommand<SubscriptionPackageViewItem> PackageSelectedCommand
        {
            get
            {
                // A new command instance is built on every read of this property.
                return new MvxAsyncCommand<SubscriptionPackageViewItem>((packageViewItem) => SelectPackageSelected(packageViewItem));
            }
        }

        private async Task SelectPackageSelected(SubscriptionPackageViewItem packageViewItem)
        {
            var success = false;

            try
            {
                IsLoading = true;

                // A false result skips the post-purchase work below. Only
                // NMRCPurchasesErrorException is caught here; any other exception leaves the
                // method after the finally clears IsLoading.
                success = await _subscriptionProcessService.PurchaseSubscriptionPackage(packageViewItem.PackageReference);
            }
            catch (NMRCPurchasesErrorException purchasesErrorException)
            {
                // User cancellations are silent, and every other purchase error gets an alert.
                // ShowErrorAlert is not awaited, so IsLoading is cleared while the alert may still
                // be showing.
                if (!purchasesErrorException.UserCancelled)
                {
                    ShowErrorAlert(purchasesErrorException.PurchasesErrorCode);
                }
            }
            finally
            {
                IsLoading = false;
            }

            if (success)
            {
                // Tracking happens before the token refresh, so it is recorded even if polling
                // later times out or fails.
                _adjustTrackingService.TrackPurchasePremiumSubscription(packageViewItem.ProductIdentifier);

                // The token read here is the baseline: UpdateTokenFromBackend keeps refreshing
                // until the parsed SubscriptionType differs from this one.
                var token = await _secureDataStorageService.GetUserAuthenticationToken();

                var bbToken = _tokenService.ParseToken(token);

                // Loading is switched on again for the polling phase. It is reset only in the
                // catch below, so a normal end leaves it true while the screen closes.
                IsLoading = true;

                CancellationTokenSource = new CancellationTokenSource(TimeoutForFetchingUpdatedTokenInMillis);

                try
                {
                    await UpdateTokenFromBackend(bbToken, CancellationTokenSource);

                    // Polling also ends without error on timeout or after disappearance, so this
                    // check keeps Close from running for a screen that is no longer shown. After a
                    // timeout on a visible screen, the screen still closes.
                    if (IsViewVisible)
                    {
                        Close(this);
                    }
                }
                catch (NMException exception)
                {
                    // Only an NMException from the refresh or storage is caught here. The screen
                    // then stays open with loading cleared and the error reported.
                    IsLoading = false;

                    _exceptionReportingService.ReportException(exception, true);
                }
            }
        }

        public MvxAsyncCommand ContactSupportCommand
        {
            get
            {
                return new MvxAsyncCommand(() => ContactSupportTapped());
            }
        }

        private async Task ContactSupportTapped()
        {
            var url = await _webViewUrlProcessService.GetUrlForHelpInformation();

            // Opens the help URL in a web view titled with the profile help string.
            var input = new WebViewViewModel.Input(NMResources.GetString("ProfileHelpItemTitle"), url);

            await ShowViewModelAsync<WebViewViewModel>(input);
        }

        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() => Close(this));
            }
        }

        #endregion

        #region Helper


        /// <summary>
        /// Marks yearly packages as bestsellers and all others as not, keeping the order in which
        /// the service returns them. Exceptions other than NMException are not caught here.
        /// </summary>
        public async Task InitializeViewItems()
        {
            try
            {
                var packages = await _subscriptionProcessService.GetAvailableSubscriptionPackages();

                PackageViewItems = new List<SubscriptionPackageViewItem>();

                foreach (var package in packages)
                {
                    var isBestseller = package.SubscriptionInfo.Unit == NMRCSubscriptionPeriod.Year;

                    PackageViewItems.Add(new SubscriptionPackageViewItem(package, isBestseller));
                }
            }
            catch (NMException exception)
            {
                _exceptionReportingService.ReportException(exception, true);
            }
        }

        /// <summary>
        /// Polls recursively. Each pass checks for cancellation, refreshes the tokens, then
        /// re-reads and parses the stored token, and recurses after a 5 s delay while the
        /// SubscriptionType matches the baseline. It returns normally both when the type changes
        /// and when cancellation was requested, so the caller cannot tell the two apart. Example: a
        /// refresh at 0 s shows no change, the next at about 5 s shows the new type, and the method
        /// returns after two refreshes.
        /// </summary>
        private async Task UpdateTokenFromBackend(IBBToken token, CancellationTokenSource cancellationTokenSource)
        {
            if (cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            await _authenticationProcessService.RefreshAuthenticationTokens();

            var updatedToken = await _secureDataStorageService.GetUserAuthenticationToken();

            var updatedBBToken = _tokenService.ParseToken(updatedToken);

            if (token.SubscriptionType == updatedBBToken.SubscriptionType)
            {
                await Task.Delay(DelayForCheckingForUpdatedTokenInMillis);

                await UpdateTokenFromBackend(token, cancellationTokenSource);
            }
        }

        /// <summary>
        /// Each listed error code selects its own title and message resource pair with a shared OK
        /// button. Any code not listed falls to the generic failed-purchase alert.
        /// PurchaseCancelledError reaches this method only when the exception's UserCancelled flag
        /// is false.
        /// </summary>
        private async void ShowErrorAlert(NMRCPurchasesErrorCode purchasesErrorCode)
        {
            switch (purchasesErrorCode)
            {
                case NMRCPurchasesErrorCode.PurchaseCancelledError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("PuchaseCancelledAlertTitle"), NMResources.GetString("PuchaseCancelledAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                case NMRCPurchasesErrorCode.PurchaseInvalidError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("PurchaseInvalidAlertTitle"), NMResources.GetString("PurchaseInvalidAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                case NMRCPurchasesErrorCode.PurchaseNotAllowedError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("PurchaseNotAllowedAlertTitle"), NMResources.GetString("PurchaseNotAllowedAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                case NMRCPurchasesErrorCode.NetworkError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("NoConnectionAlertTitle"), NMResources.GetString("NoConnectionAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                case NMRCPurchasesErrorCode.ProductNotAvailableForPurchaseError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("ProductNotAvailableAlertTitle"), NMResources.GetString("ProductNotAvailableAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                case NMRCPurchasesErrorCode.ReceiptAlreadyInUseError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("ReceiptInUseAlertTitle"), NMResources.GetString("ReceiptInUseAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                case NMRCPurchasesErrorCode.StoreProblemError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("StoreConnectionAlertTitle"), NMResources.GetString("StoreConnectionAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                case NMRCPurchasesErrorCode.OperationAlreadyInProgressError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("PurchaseInProgressAlertTitle"), NMResources.GetString("PurchaseInProgressAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                case NMRCPurchasesErrorCode.InsufficientPermissionsError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("InsufficientPermissionAlertTitle"), NMResources.GetString("InsufficientPermissionAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                case NMRCPurchasesErrorCode.PaymentPendingError:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("PendingPaymentAlertTitle"), NMResources.GetString("PendingPaymentAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
                default:
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("FailedPurchaseAlertTitle"), NMResources.GetString("FailedPurchaseAlertMessage"), NMResources.GetString("CommonOk"));
                    break;
            }
        }

        #endregion
    }
}
