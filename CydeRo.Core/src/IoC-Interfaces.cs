/*
 * Declares the service contracts the app resolves through its container, covering tracking, store
 * links, version checks, asset files, authentication, launch and background tasks, token parsing
 * and backend compatibility. Authentication is split in two layers: the backend contract takes
 * language and app token arguments explicitly, while the process contract exposes the same
 * operations without them. Consumers such as the registration view models depend only on these
 * interfaces, so implementations can differ per platform.
 */
using System;
using System.Threading.Tasks;
using QuasaDex.Data.Core;

namespace CydeRo.Core
{
	/// <summary>
	/// Also an IInitializableService, so it has an initialization step besides the tracking calls
	/// below.
	/// </summary>
	public interface IAdjustTrackingService: IInitializableService
    {
        void SetPushToken(string deviceToken);
        void TrackRegister();
        void TrackLogin();
        void TrackLoginSucceeded(SubscriptionType subscriptionType);
        void TrackLogout();
        void TrackRecipeFavorited();
        void TrackPurchasePremiumSubscription(string productIdentifier);
    }

    public interface IAppStoreService
    {
        void ShowCyvaVioAppInAppStore();
    }

    public interface IAppVersionProcessService
    {
        bool HasApplicationBeenUpdated();
        void BeginAppUpdatePhase();
        void FinishAppUpdatePhase();
        Task<bool> IsApplicationUpdateRequired();
    }

    public interface IAssetFileStreamService
    {
        string PathForAssetWithName(string assetName);
        System.IO.Stream Open(string assetPath);
        Task<string> ReadAssetResourceFile(string fileName);
    }

    public interface IAuthenticationBackendService
    {
        /// <summary>
        /// Resolves to a string; the user-level calls below each take a separate
        /// appAuthenticationToken string argument.
        /// </summary>
        Task<string> AuthenticateApp(string channel, string language);
        /// <summary>
        /// The cancellation token defaults to none, so callers may leave it out.
        /// </summary>
        Task<string> AuthenticateUser(string username, string password, string language, string appAuthenticationToken,
            System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <exception cref="QuasaDex.Network.Core.HttpUnauthorizedException">If called when the user is not authenticated or authentication has expired.</exception>
        Task<ResetPassword> ResetPassword(string email, string language, string appAuthenticationToken);

        /// <summary>
        /// The returned RegisterResponse carries an int Result that RegistrationViewModel casts to
        /// RegistrationBackendResult to choose the next screen.
        /// </summary>
        Task<RegisterResponse> RegisterUser(
            string email,
            string password,
            int salutationId,
            string firstName,
            string lastName,
            bool isNewsletterSubscription,
			string language,
            string appAuthenticationToken,
			System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
        );
		/// <summary>
		/// Returns the raw RegisterResponse, whereas the process-level ConfirmRegistration reduces
		/// the outcome to a bool.
		/// </summary>
		Task<RegisterResponse> ConfirmRegistration(
            string email,
            string code,
			string language,
			string appAuthenticationToken,
			System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)
		);
    }

    public interface IAuthenticationProcessService
    {
        Task AuthenticateApp();
        Task AuthenticateUser(string username, string password);
        /// <summary>
        /// Takes no language or token; timeoutInMillis defaults to 0 when omitted.
        /// </summary>
        Task<RegisterResponse> RegisterUser(
            string email,
            string password,
            int salutationId,
            string firstName,
            string lastName,
            bool isNewsletterSubscription,
            int timeoutInMillis = 0
        );
        /// <summary>
        /// RegistrationConfirmationViewModel treats true as a completed confirmation and any thrown
        /// exception as a wrong code.
        /// </summary>
        Task<bool> ConfirmRegistration(string email, string code, int timeoutInMillis = 0);
        Task RefreshAuthenticationTokens();
        Task RefreshUserAuthentication();
        Task Logout();
		Task<ResetPassword> ResetPassword(string email);
        Task<bool> IsUserLoggedIn();
        Task<string> GetUsername();
        Task<string> GetPassword();
        Task<string> GetFirstName();
        Task<string> GetUserId();
        Task<bool> DoesUserHaveASubscription();
        Task<string> EnsureAuthenticationToken();
        /// <summary>
        /// ommitWaitingForRefresh defaults to false when the caller does not pass it.
        /// </summary>
        Task<string> EnsureAppAuthenticationToken(bool ommitWaitingForRefresh = false);
        Task<string> EnsureUserAuthenticationToken();
        /// <summary>
        /// Two overloads accept either a synchronous Action or an async Func&lt;Task&gt; to run.
        /// </summary>
        Task EnsureUserCanExecuteActionIfLoggedIn(Action action);
        Task EnsureUserCanExecuteActionIfLoggedIn(Func<Task> action);
        void ShowLogin();
    }

    /// <summary>
    /// Automated tasks are the things that happen automatically, like autologin in AuthenticationProcessService.
    /// This interface is a manager for such tasks, so other managers don't worry about the services they are using
    /// being ready to use.
    /// </summary>
    public interface IAutomatedTasksProcessService
    {
        /// <summary>
        /// Tasks are grouped by lifecycle moment: launch only, launch plus foregrounding (blocking
        /// and async variants), and backgrounding (async only).
        /// </summary>
        void RunAutomatedBlockingTasksForLaunchOnly();
        void RunAutomatedBlockingTasksForLaunchAndForegrounding();
        Task RunAutomatedAsyncTasksForLaunchAndForegrounding();
        Task RunAutomatedAsyncTasksForBackgrounding();
    }

    /// <summary>
    /// Extends INMJwtToken with subscription details read from the parsed token.
    /// </summary>
    public interface IBBToken : INMJwtToken
    {
        bool IsPremiumSubscriber { get; }

        SubscriptionType SubscriptionType { get; }

        bool IsGlutenFreeOnlySubscription();
    }

    /// <summary>
    /// Used for getting object for a token.
    /// </summary>
    public interface IBBTokenService
    {
        /// <summary>
        /// Turns raw token text into an IBBToken whose subscription properties can then be read.
        /// </summary>
        IBBToken ParseToken(string tokenData);
    }

    public interface IBackendCompatibilityProcessService
    {
        /// <summary>
        /// By default a previously obtained result may be reused; pass false to require a fresh
        /// check.
        /// </summary>
        Task EnsureBackendIsCompatible(bool useLastResultIfAvailable = true);
    }
}
