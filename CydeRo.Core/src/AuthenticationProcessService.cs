/*
 * Obtains, caches and renews the app and user authentication tokens, and runs login, registration,
 * confirmation, password reset and logout against the authentication backend, keeping tokens and
 * credentials in secure storage. Three TaskCompletionSource gates guard app authentication, user
 * authentication and a full token refresh, so a second concurrent caller waits for the running
 * attempt instead of starting its own. The Ensure… methods are the read path: they wait for any
 * running refresh and gate, return the stored token if it parses as valid, and otherwise
 * authenticate again and re-read storage. A refresh re-authenticates the app and then logs the
 * user in again from stored credentials, passing a flag down so its inner steps skip waiting on
 * the refresh gate they themselves hold.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.RevenueCat.Core;

namespace CydeRo.Core
{
    public class AuthenticationProcessService : AbstractProcessService, IAuthenticationProcessService
    {
        private readonly IMvxMessenger _messenger;
        private readonly IConfigurationService _configurationService;
        private readonly IAuthenticationBackendService _authenticationBackendService;
        private readonly INavigationControllerService _navigationControllerService;
        private readonly ILanguageProcessService _languageProcessService;
        private readonly ISecureDataStorageService _secureDataStorageService;
        private readonly IBBTokenService _tokenService;
        private readonly INotificationPermissionMotivationService _notificationPermissionMotivationService;
        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly INMRCPurchasesService _purchasesService;
        private readonly IRegistrationProcessService _registrationProcessService;

        /// <summary>
        /// Each gate is non-null only while its operation runs and is always completed with true in
        /// finally, so waiters learn only that the attempt ended and must read storage to see
        /// whether it worked.
        /// </summary>
        private TaskCompletionSource<bool> _appAuthenticationTcs;
        /// <summary>
        /// Shared by PerformUserAuthentication, RegisterUser and ConfirmRegistration, so only one
        /// of them talks to the backend at a time; the others wait and return without doing their
        /// own work.
        /// </summary>
        private TaskCompletionSource<bool> _userAuthenticationTcs;
        /// <summary>
        /// Set for the whole of RefreshAuthenticationTokens; the Ensure… methods, registration,
        /// confirmation and interactive login wait on it before starting.
        /// </summary>
        private TaskCompletionSource<bool> _refreshTokensTcs;

        public AuthenticationProcessService(IMvxMessenger messenger, 
                                            IConfigurationService configurationService,
                                            IAuthenticationBackendService authenticationBackendService,
                                            INavigationControllerService navigationControllerService,
                                            ILanguageProcessService languageProcessService,
                                            ISecureDataStorageService secureDataStorageService,
                                            IBBTokenService tokenService,
                                            INotificationPermissionMotivationService notificationPermissionMotivationService,
                                            INMDeviceInfoService deviceInfoService,
                                            INMRCPurchasesService purchasesService,
                                            IRegistrationProcessService registrationProcessService)
        {
            _messenger = messenger;
            _configurationService = configurationService;
            _authenticationBackendService = authenticationBackendService;
            _navigationControllerService = navigationControllerService;
            _languageProcessService = languageProcessService;
            _secureDataStorageService = secureDataStorageService;
            _tokenService = tokenService;
            _notificationPermissionMotivationService = notificationPermissionMotivationService;
            _deviceInfoService = deviceInfoService;
            _purchasesService = purchasesService;
            _registrationProcessService = registrationProcessService;
        }

        private string MvxTraceTag { get { return nameof(AuthenticationProcessService);} }
        /// <summary>
        /// Resolved from the Mvx container on each access rather than taken in the constructor; the
        /// same holds for the property below.
        /// </summary>
        private IRecipeProcessService RecipeProcessService { get { return Mvx.Resolve<IRecipeProcessService>(); } }

        private IFavoriteRecipesSynchronizationService FavoriteRecipesSynchronizationService 
        {
            get { return Mvx.Resolve<IFavoriteRecipesSynchronizationService>(); } 
        }

        /// <summary>
        /// A caller that finds an attempt running only waits for it and returns, without learning
        /// whether it succeeded.
        /// </summary>
        public async Task AuthenticateApp()
        {
            if (_appAuthenticationTcs != null) 
            {
                await _appAuthenticationTcs.Task;
                return;
            }

            _appAuthenticationTcs = new TaskCompletionSource<bool>();

            try
            {
                // Cleared first so a failed attempt leaves no stored token, and the next
                // EnsureAppAuthenticationToken call sees it as missing and tries again.
                await _secureDataStorageService.SetAppAuthenticationToken(null);

                var selectedLanguage = await _languageProcessService.GetSelectedLanguage();

                // The channel code is loaded from configuration when empty, since the backend call
                // below needs it.
                await EnsureSoaChannelCodeIsAvailable();
                var response = await _authenticationBackendService.AuthenticateApp(_configurationService.SoaChannelCode, selectedLanguage.BackendParameterValue);
                await _secureDataStorageService.SetAppAuthenticationToken(response);
            } 
            catch(DeviceOfflineException)
            {
                // Offline errors pass through unwrapped so callers can tell them apart; all other
                // failures become AuthenticationException.
                throw;
            }
            catch (Exception e) 
            {
                throw new AuthenticationException("Failed to authenticate app", e);
            }
            finally 
            {
                // Completed with true even on failure so waiting callers never hang. Resetting the
                // field to null lets the next call try again.
                // Taken from the field before completing it, so a waiter that resumes at once and
                // starts its own attempt keeps it; a second attempt's completion finds none.
                Interlocked.Exchange(ref _appAuthenticationTcs, null)?.SetResult(true);
            }
        }

        /// <summary>
        /// If another user authentication is already running, PerformUserAuthentication just waits
        /// for it, and the follow-up steps below still run.
        /// </summary>
        public async Task AuthenticateUser(string username, string password)
        {
            await PerformUserAuthentication(username, password);
            // Runs after the login has stored the new token; favorites sync, the notification
            // prompt, resetting registration preferences and the logged-in message happen in this
            // order, and a failure in one stops the rest.
            await FavoriteRecipesSynchronizationService.SynchronizeFavoriteRecipes();
            _notificationPermissionMotivationService.ShowNotificationPermissionMotivationAfterLoginIfNecessary();
            _registrationProcessService.ResetRegistrationPreferences();
            _messenger.Publish(new UserUpdatedMessage(this, isLoggedIn: true));
        }

        /// <summary>
        /// Shares the user gate with login and confirmation: a caller that finds it taken waits and
        /// gets null instead of a RegisterResponse.
        /// </summary>
        public async Task<RegisterResponse> RegisterUser(string email, string password, int salutationId, string firstName, string lastName, bool isNewsletterSubscription, int timeoutInMillis = 0)
        {
            // A running refresh is awaited before the user gate is taken, since the refresh's own
            // login waits for that gate.
            await EnsureRefreshingTokensHasFinished();

            if (_userAuthenticationTcs != null) 
            {
                await _userAuthenticationTcs.Task;
                return null;
            }

            _userAuthenticationTcs = new TaskCompletionSource<bool>();

            try
            {
                var appAuthenticationToken = await EnsureAppAuthenticationToken();

                CancellationToken cancellationToken = default(CancellationToken);
                // A positive timeout cancels the backend call after that many milliseconds; zero
                // or less keeps the default token, which never cancels.
                if (timeoutInMillis > 0)
                {
                    var cancellationTokenSource = new CancellationTokenSource(timeoutInMillis);
                    cancellationToken = cancellationTokenSource.Token;
                }

                var selectedLanguage = await _languageProcessService.GetSelectedLanguage();

                // Unlike login, failures here are not wrapped; every exception propagates as
                // thrown and only the gate is released in finally.
                return await _authenticationBackendService
                    .RegisterUser(email, password, salutationId, firstName,
                                  lastName, isNewsletterSubscription, selectedLanguage.BackendParameterValue,
                                  appAuthenticationToken,
                                  cancellationToken);
            }
            catch(DeviceOfflineException)
            {
                throw;
            }
            finally
            {
                Interlocked.Exchange(ref _userAuthenticationTcs, null)?.SetResult(true);
            }
        }

        /// <summary>
        /// Returns true when the backend reports result 0 and throws RegistrationException with its
        /// message otherwise; false comes only to a caller that found the user gate taken and
        /// waited.
        /// </summary>
        public async Task<bool> ConfirmRegistration(string email, string code, int timeoutInMillis = 0)
        {
            await EnsureRefreshingTokensHasFinished();

            if(_userAuthenticationTcs != null)
            {
                await _userAuthenticationTcs.Task;
                return false;
            }

            _userAuthenticationTcs = new TaskCompletionSource<bool>();

            try
            {
                var appAuthenticationToken = await EnsureAppAuthenticationToken();

                CancellationToken cancellationToken = default(CancellationToken);
                if(timeoutInMillis > 0)
                {
                    var cancellationTokenSource = new CancellationTokenSource(timeoutInMillis);
                    cancellationToken = cancellationTokenSource.Token;
                }

                var selectedLanguage = await _languageProcessService.GetSelectedLanguage();

                var response = await _authenticationBackendService.ConfirmRegistration(email, code,
                                                          selectedLanguage.BackendParameterValue,
                                                          appAuthenticationToken,
                                                          cancellationToken);
                if (response.Result == 0)
                {
                    return true;
                }
                else
                {
                    throw new RegistrationException(response.Message);
                }
            }
            catch(DeviceOfflineException)
            {
                throw;
            }
            finally
            {
                Interlocked.Exchange(ref _userAuthenticationTcs, null)?.SetResult(true);
            }
        }

	    /// <summary>
	    /// Re-authenticates the app, then the user, while holding the refresh gate; a concurrent
	    /// caller only waits for the running refresh.
	    /// </summary>
	    public async Task RefreshAuthenticationTokens()
        {
            if (_refreshTokensTcs != null) 
            {
                await _refreshTokensTcs.Task;
                return;
            }

            _refreshTokensTcs = new TaskCompletionSource<bool>();

            try 
            {
                // Order matters: the user login needs the fresh app token. AuthenticateApp never
                // looks at the refresh gate, and the user refresh passes the skip flag; without it
                // the inner steps would wait on this method's own gate forever.
                await AuthenticateApp().ConfigureAwait(false);
                await RefreshUserAuthentication().ConfigureAwait(false);
            } 
            catch(Exception ex) when (ex is DeviceOfflineException || ex is InvalidCredentialsException || ex is TokenRefreshFailedException) 
            {
                // These three pass through unchanged; any other failure is wrapped in
                // AuthenticationException.
                throw;
            } 
            catch(Exception e) 
            {
                throw new AuthenticationException("Failed to refresh authentication tokens", e);
            }
            finally 
            {
                Interlocked.Exchange(ref _refreshTokensTcs, null)?.SetResult(true);
            }
        }

        /// <summary>
        /// Logs in again with the stored credentials and does nothing when either is missing, for
        /// example after logout.
        /// </summary>
        public async Task RefreshUserAuthentication()
        {
            var username = await GetUsername().ConfigureAwait(false);
            var password = await _secureDataStorageService.GetUserPassword().ConfigureAwait(false);

            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                return;
            }

            try
            {
                // Skips waiting on the refresh gate, since it may run inside a refresh, and
                // cancels the backend call after 3000 ms.
                await PerformUserAuthentication(username, password, true, 3000);
            }
            catch(DeviceOfflineException)
            {
                throw;
            }
            catch(InvalidCredentialsException)
            {
                // Rejected credentials end the session and are rethrown as
                // InvalidCredentialsException(true); other non-offline failures, including the
                // AuthenticationException PerformUserAuthentication wraps them in, become
                // TokenRefreshFailedException.
                await Logout();
                throw new InvalidCredentialsException(true);
            }
            catch(Exception e)
            {
                throw new TokenRefreshFailedException(e.Message, e);
            }
        }

        /// <summary>
        /// Checks only that a user token is stored, not that it is still valid.
        /// </summary>
        public async Task<bool> IsUserLoggedIn()
        {
            var authToken = await _secureDataStorageService.GetUserAuthenticationToken().ConfigureAwait(false);
            return authToken != null;
        }

        public async Task<string> GetUsername()
        {
            return await _secureDataStorageService.GetUsername().ConfigureAwait(false);
        }

        public async Task<string> GetPassword()
        {
            return await _secureDataStorageService.GetUserPassword().ConfigureAwait(false);
        }

        /// <summary>
        /// This and the next two getters parse the stored user token for first name, Upn as user id
        /// and the premium flag; each gives null or false when no user token is stored.
        /// </summary>
        public async Task<string> GetFirstName()
        {
            var authToken = await _secureDataStorageService.GetUserAuthenticationToken().ConfigureAwait(false);
            return authToken != null ? _tokenService.ParseToken(authToken).FirstName : null;
        }

        public async Task<string> GetUserId()
        {
            var authToken = await _secureDataStorageService.GetUserAuthenticationToken().ConfigureAwait(false);
            return authToken != null ? _tokenService.ParseToken(authToken).Upn : null;
        }

        public async Task<bool> DoesUserHaveASubscription()
        {
            var authToken = await _secureDataStorageService.GetUserAuthenticationToken().ConfigureAwait(false);
            return authToken != null && _tokenService.ParseToken(authToken).IsPremiumSubscriber;
        }

        /// <summary>
        /// Clearing credentials also publishes UserAuthenticationRefreshedMessage, so subscribers
        /// receive that message and then the logged-out UserUpdatedMessage.
        /// </summary>
        public async Task Logout()
        {
            await RemoveStoredUserCredentials().ConfigureAwait(false);
            await RecipeProcessService.RemoveAllFavorites().ConfigureAwait(false);
            _messenger.Publish(new UserUpdatedMessage(this, isLoggedIn: false));
        }

        /// <summary>
        /// The app token is obtained outside the try, so its AuthenticationException and offline
        /// errors propagate as they are; only failures of the reset call itself are wrapped. The
        /// language goes as SsoPathComponentValue, unlike the other backend calls.
        /// </summary>
        public async Task<ResetPassword> ResetPassword(string email)
        {
            var appAuthenticationToken = await EnsureAppAuthenticationToken();

            try {
                var selectedLanguage = await _languageProcessService.GetSelectedLanguage();
                return await _authenticationBackendService.ResetPassword(email, selectedLanguage.SsoPathComponentValue, appAuthenticationToken);
            } 
            catch(DeviceOfflineException) 
            {
                throw;
            }
            catch(Exception e)
            {
                throw new AuthenticationException("Failed to reset password (username=" + email, e);
            }
        }

        /// <summary>
        /// Returns a valid app token, fetching a new one when none is stored or the stored one
        /// parses as invalid. PerformUserAuthentication passes true during a refresh so this does
        /// not wait on the refresh gate held by its own caller.
        /// </summary>
        public async Task<string> EnsureAppAuthenticationToken(bool ommitWaitingForRefresh = false)
        {
            if (!ommitWaitingForRefresh)
            {
                await EnsureRefreshingTokensHasFinished().ConfigureAwait(false);
            }

            // Waiting here keeps the read below from seeing the storage that AuthenticateApp
            // clears at its start.
            if (_appAuthenticationTcs != null)
            {
                await _appAuthenticationTcs.Task;
            }
            
            try
            {
                var tokenData = await _secureDataStorageService.GetAppAuthenticationToken().ConfigureAwait(false);
                // IsTokenValid treats a token whose validity cannot be determined as invalid, so
                // such a token is replaced too.
                if (string.IsNullOrEmpty(tokenData) || !IsTokenValid(tokenData))
                {
                    await AuthenticateApp();
                    tokenData = await _secureDataStorageService.GetAppAuthenticationToken().ConfigureAwait(false);

                    if (string.IsNullOrEmpty(tokenData))
                    {
                        // This exception is itself caught below and rethrown with the longer
                        // message; only offline errors leave unwrapped, and the inner exception is
                        // not attached.
                        throw new AuthenticationException("App authentication token is still not available");
                    }
                }

                return tokenData;
            }
            catch(DeviceOfflineException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new AuthenticationException("Failed to acquire an app authentication token, which is required for login: " + ex.Message);
            }
        }

        /// <summary>
        /// Like EnsureAppAuthenticationToken for the user token, but it renews only the user login,
        /// not the app token, and throws NoLoggedInUserException when no username and password are
        /// stored.
        /// </summary>
        public async Task<string> EnsureUserAuthenticationToken()
        {
            await EnsureRefreshingTokensHasFinished().ConfigureAwait(false);

            if (_userAuthenticationTcs != null)
            {
                await _userAuthenticationTcs.Task;
            }

            try
            {
                var tokenData = await _secureDataStorageService.GetUserAuthenticationToken().ConfigureAwait(false);
                if (string.IsNullOrEmpty(tokenData) || !IsTokenValid(tokenData))
                { 
                    if (await HasStoredUserCredentials().ConfigureAwait(false))
                    {
                        // A TokenRefreshFailedException from here is not in the rethrow list below
                        // and arrives wrapped in AuthenticationException.
                        await RefreshUserAuthentication().ConfigureAwait(false);
                    }
                    else
                    {
                        throw new NoLoggedInUserException();
                    }

                    tokenData = await _secureDataStorageService.GetUserAuthenticationToken().ConfigureAwait(false);
                    if (string.IsNullOrEmpty(tokenData))
                    {
                        throw new AuthenticationException("User authentication token is still not available");
                    }
                }

                return tokenData;
            }
            catch (AuthenticationException) 
            {
                throw;
            }
            catch(NoLoggedInUserException)
            {
                throw;
            }
            catch(DeviceOfflineException)
            {
                throw;
            }
            catch(InvalidCredentialsException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new AuthenticationException("Failed to acquire a user authentication token: " + ex.Message);
            }
        }

        /// <summary>
        /// The user token while a user is logged in, otherwise the app token.
        /// </summary>
        public async Task<string> EnsureAuthenticationToken()
        {
            if (await IsUserLoggedIn().ConfigureAwait(false))
            {
                return await EnsureUserAuthenticationToken().ConfigureAwait(false);
            }

            return await EnsureAppAuthenticationToken().ConfigureAwait(false);
        }

        /// <summary>
        /// The action runs only for a logged-in user; otherwise the login screen is shown and the
        /// action is dropped, not queued.
        /// </summary>
        public async Task EnsureUserCanExecuteActionIfLoggedIn(Action action)
        {
            if (await IsUserLoggedIn())
            {
                action?.Invoke();
            }
            else
            {
                ShowLogin();
            }
        }
        
        public async Task EnsureUserCanExecuteActionIfLoggedIn(Func<Task> action)
        {
            if (await IsUserLoggedIn())
            {
                await action?.Invoke();
            }
            else
            {
                ShowLogin();
            }
        }

        /// <summary>
        /// Android shows the login hosting view model with no presentation bundle; other platforms
        /// show the login view model through a forced-modal bundle.
        /// </summary>
        public void ShowLogin()
        {
            if (_deviceInfoService.Platform == NMPlatform.Android)
            {
                _navigationControllerService.ShowViewModelWithCustomPresentation<LoginHostingViewModel>(new LoginHostingViewModel.Input(true),
                                                                                              null);
            }
            else
            {
                _navigationControllerService.ShowViewModelWithCustomPresentation<LoginViewModel>(new LoginViewModel.Input(true),
                                                                                              NMPresentationBundle.CreateForceModalPresentationBundle(false));
            }
        }

        private async Task EnsureSoaChannelCodeIsAvailable()
        {
            if (String.IsNullOrEmpty(_configurationService.SoaChannelCode))
            {
                await _configurationService.UpdateSoaInfoAccordingToConfiguration();
            }
        }

        /// <summary>
        /// Returns at once when no refresh is running; it never starts one.
        /// </summary>
        private async Task EnsureRefreshingTokensHasFinished()
        {
            if (_refreshTokensTcs != null)
            {
                await _refreshTokensTcs.Task;
            }
        }

        /// <summary>
        /// Shared core of interactive login and token refresh. A waiter on the user gate returns
        /// without an exception even if the running attempt failed.
        /// </summary>
        private async Task PerformUserAuthentication(string username, string password, bool ommitWaitingForRefresh = false, int timeoutInMillis = 0)
        {
            if (!ommitWaitingForRefresh)
            {
                await EnsureRefreshingTokensHasFinished();
            }

            if (_userAuthenticationTcs != null) 
            {
                await _userAuthenticationTcs.Task;
                return;
            }

            _userAuthenticationTcs = new TaskCompletionSource<bool>();

            try
            {
                var appAuthenticationToken = await EnsureAppAuthenticationToken(ommitWaitingForRefresh);
                
                CancellationToken cancellationToken = default(CancellationToken);
                if (timeoutInMillis > 0)
                {
                    var cancellationTokenSource = new CancellationTokenSource(timeoutInMillis);
                    cancellationToken = cancellationTokenSource.Token;
                }

                // The username is trimmed before it is sent and stored; the password is used as
                // given.
                var trimmedUsername = username.Trim();
                var selectedLanguage = await _languageProcessService.GetSelectedLanguage();
                var userAuthenticationToken = await _authenticationBackendService.AuthenticateUser(trimmedUsername, password, 
                                                                                                   selectedLanguage.BackendParameterValue, 
                                                                                                   appAuthenticationToken,
                                                                                                   cancellationToken);
                await _secureDataStorageService.SetUsername(trimmedUsername).ConfigureAwait(false);
                await _secureDataStorageService.SetUserPassword(password).ConfigureAwait(false);

                // Stored before GetUserId, which parses the token from storage; reading the id
                // earlier would give the previous user's id or null.
                await _secureDataStorageService.SetUserAuthenticationToken(userAuthenticationToken).ConfigureAwait(false);

                var userId = await GetUserId();
                // Identifies the user to the purchases service with the Upn from the new token.
                await _purchasesService.IdentifyAsync(userId);

                _messenger.Publish(new UserAuthenticationRefreshedMessage(this));
            }
            catch(DeviceOfflineException)
            {
                throw;
            }
            catch(InvalidCredentialsException)
            {
                // Rejected credentials clear the stored session before the exception is rethrown
                // unchanged.
                await Logout();
                throw;
            }
            catch(Exception e)
            {
                // The message masks the password as *** or notes that it was null or empty.
                throw new AuthenticationException("Failed to authenticate user (username=" + username + ", password=" +
                                                  (string.IsNullOrEmpty(password) ? "null or empty" : "***") + ")", e);
            }
            finally 
            {
                Interlocked.Exchange(ref _userAuthenticationTcs, null)?.SetResult(true);
            }
        }

        private async Task RemoveStoredUserCredentials()
        {
            // The token is cleared first, so IsUserLoggedIn reports false from here on even if
            // clearing the name or password fails.
            await _secureDataStorageService.SetUserAuthenticationToken(null).ConfigureAwait(false);
            await _secureDataStorageService.SetUsername(null);
            await _secureDataStorageService.SetUserPassword(null);

            _messenger.Publish(new UserAuthenticationRefreshedMessage(this));
        }

        /// <summary>
        /// A null validity from the parsed token counts as invalid and is logged as a warning.
        /// </summary>
        private bool IsTokenValid(string tokenData)
        {
            var isTokenValid = _tokenService.ParseToken(tokenData).IsValid;
            if (!isTokenValid.HasValue)
            {
                Mvx.TaggedWarning(MvxTraceTag, "Failed to determine validity of token");
                return false;
            }

            return isTokenValid.Value;
        }

        /// <summary>
        /// True only when both username and password are non-empty.
        /// </summary>
        private async Task<bool> HasStoredUserCredentials()
        {
            var username = await _secureDataStorageService.GetUsername().ConfigureAwait(false);
            var password = await _secureDataStorageService.GetUserPassword().ConfigureAwait(false);

            return !string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password);
        }
    }
}
