/*
 * Sends the app's authentication, password-reset and registration calls to the backend as POST
 * requests built from key/value fields, and reads each JSON reply into a result type. Every public
 * method follows the same path: build the field list, let the base class create a POST request for
 * a URL from the injected URL service, send it, and parse the body. AuthenticateApp needs no
 * token. The other four take an appAuthenticationToken and pass it to the request builder.
 * Failures reach callers only as DeviceOfflineException, InvalidCredentialsException or
 * BackendException.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;

namespace CydeRo.Core
{
    public class AuthenticationBackendService : AbstractBackendService, IAuthenticationBackendService
    {
        /// <summary>
        /// Field names for app and user authentication and for password reset; Language is shared
        /// by both authenticate calls.
        /// </summary>
        public const string ChannelParameterName = "Channel";
        public const string LanguageParameterName = "Language";
        public const string UsernameParameterName = "Username";
        public const string EmailParameterName = "Email";
        public const string PasswordParameterName = "Password";
        /// <summary>
        /// Registration and confirmation use their own field names from here down, so changing
        /// these does not touch the login requests; RegisterEmailParameterName is used by both
        /// RegisterUser and ConfirmRegistration.
        /// </summary>
        public const string RegisterEmailParameterName = "LoginEmail";
        public const string RegisterPasswordParameterName = "Passwort";
        public const string RegisterSalutationIdParameterName = "AnredeId";
        public const string RegisterLastNameParameterName = "Name";
        public const string RegisterFirstNameParameterName = "Vorname";
        public const string RegisterNewsletterSubscriptionParameterName = "NLSubscription";
        public const string RegisterCodeParameterName = "Code";

        public AuthenticationBackendService(IBackendUrlProcessService urlProcessService, INMHttpClientPool httpClientPool, INMReachabilityService reachabilityService) : base(urlProcessService, httpClientPool, reachabilityService)
        {
        }

        /// <summary>
        /// Posts Channel and Language without a token and returns only the Token of the parsed
        /// AuthenticationResult; it takes no CancellationToken, so callers cannot cancel it.
        /// </summary>
        public async Task<string> AuthenticateApp(string channel, string language)
        {
            try
            {
                var content = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(ChannelParameterName, channel),
                    new KeyValuePair<string, string>(LanguageParameterName, language)
                };

                var request = CreatePostRequest(_urlProcessService.UrlForAppAuthentication, content);

                // The using block disposes the response once the JSON has been read;
                // ConfigureAwait(false) lets continuations run on any thread, since nothing here
                // needs the caller's context.
                using (var response = await SendRequest(request).ConfigureAwait(false))
                {
                    return (await ProcessResponseWithJsonContent<AuthenticationResult>(response).ConfigureAwait(false)).Token;
                }
            }
            catch (System.Exception e) when (e is DeviceOfflineException || e is BackendException || e is InvalidCredentialsException)
            {
                // These three types pass through unchanged, and the bare throw keeps their stack
                // trace, so callers can tell offline, bad credentials and backend errors apart.
                throw;
            }
            catch (System.Exception e)
            {
                // Any other exception type is wrapped in a BackendException whose StatusCode stays
                // 0, with the channel and language in the message.
                throw new BackendException($"The request for app authentication failed (channel={channel}, language={language}", e);
            }
        }

        /// <summary>
        /// Sends username, password and language with the app token and returns the user token; the
        /// cancellationToken is only passed on to SendRequest.
        /// </summary>
        public async Task<string> AuthenticateUser(string username, string password, string language, string appAuthenticationToken,
            CancellationToken cancellationToken = default)
        {
            try
            {
                var content = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(UsernameParameterName, username),
                    new KeyValuePair<string, string>(PasswordParameterName, password),
                    new KeyValuePair<string, string>(LanguageParameterName, language)
                };

                var request = CreatePostRequest(_urlProcessService.UrlForUserAuthentication, content, appAuthenticationToken);

                using (var response = await SendRequest(request, cancellationToken).ConfigureAwait(false))
                {
                    return (await ProcessResponseWithJsonContent<AuthenticationResult>(response).ConfigureAwait(false)).Token;
                }
            }
            catch (System.Exception e) when (e is DeviceOfflineException || e is BackendException || e is InvalidCredentialsException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                // The password never appears in the message: "secret" shows as ***, while null or
                // "" shows as "null or empty". If cancellation surfaces as an
                // OperationCanceledException, it also lands here and becomes a BackendException.
                throw new BackendException($"The request for user authentication failed (username={username}, " +
                    $"password={(string.IsNullOrEmpty(password) ? "null or empty" : "***")}, language={language}", e);
            }
        }

        /// <summary>
        /// Only the email is sent as a field; the language goes into the URL, and the whole JSON
        /// reply is returned as ResetPassword rather than a single token.
        /// </summary>
        public async Task<ResetPassword> ResetPassword(string email, string language, string appAuthenticationToken)
        {
            try
            {
                var content = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(EmailParameterName, email)
                };

                var request = CreatePostRequest(_urlProcessService.UrlForPasswordReset(language), content, appAuthenticationToken);
                // The header is added after the request is built and before it is sent; both
                // registration calls add the same header.
                request.Headers.Add("X-Requested-With", "XMLHttpRequest");

                using (var response = await SendRequest(request).ConfigureAwait(false))
                {
                    return await ProcessResponseWithJsonContent<ResetPassword>(response).ConfigureAwait(false);
                }
            }
            catch (System.Exception e) when (e is DeviceOfflineException || e is BackendException || e is InvalidCredentialsException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw new BackendException($"The password reset failed (username={email}", e);
            }
        }

        /// <summary>
        /// The int and bool are sent as text, so salutationId 3 becomes "3" and true becomes
        /// "True".
        /// </summary>
        public async Task<RegisterResponse> RegisterUser(string email, string password, int salutationId, string firstName,
            string lastName, bool isNewsletterSubscription, string language, string appAuthenticationToken,
            CancellationToken cancellationToken = default)
        {
            try
            {
                var content = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(RegisterEmailParameterName, email),
                    new KeyValuePair<string, string>(RegisterPasswordParameterName, password),
                    new KeyValuePair<string, string>(RegisterSalutationIdParameterName, salutationId.ToString()),
                    new KeyValuePair<string, string>(RegisterFirstNameParameterName, firstName),
                    new KeyValuePair<string, string>(RegisterLastNameParameterName, lastName),
                    new KeyValuePair<string, string>(RegisterNewsletterSubscriptionParameterName, isNewsletterSubscription.ToString()),
                };

                // The language is lower-cased for the URL, so "DE" becomes "de"; a null language
                // throws here, inside the try, and so comes back as a BackendException.
                var request = CreatePostRequest(_urlProcessService.UrlForRegister(language.ToLower()), content, appAuthenticationToken);
                request.Headers.Add("X-Requested-With", "XMLHttpRequest");

                using (var response = await SendRequest(request, cancellationToken).ConfigureAwait(false))
                {
                    return await ProcessResponseWithJsonContent<RegisterResponse>(response).ConfigureAwait(false);
                }
            }
            catch (System.Exception e) when (e is DeviceOfflineException || e is BackendException || e is InvalidCredentialsException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw new BackendException($"The registration failed (username={email}", e);
            }
        }

        /// <summary>
        /// Posts the email with the code and reads the same RegisterResponse type as RegisterUser.
        /// </summary>
        public async Task<RegisterResponse> ConfirmRegistration(string email, string code, string language, string appAuthenticationToken,
            CancellationToken cancellationToken = default)
        {
            try
            {
                var content = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(RegisterEmailParameterName, email),
                    new KeyValuePair<string, string>(RegisterCodeParameterName, code)
                };

                var request = CreatePostRequest(_urlProcessService.UrlForConfirmRegister(language.ToLower()), content, appAuthenticationToken);
                request.Headers.Add("X-Requested-With", "XMLHttpRequest");

                using (var response = await SendRequest(request, cancellationToken).ConfigureAwait(false))
                {
                    return await ProcessResponseWithJsonContent<RegisterResponse>(response).ConfigureAwait(false);
                }
            }
            catch (System.Exception e) when (e is DeviceOfflineException || e is BackendException || e is InvalidCredentialsException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                // Unlike the other wrappers, this message carries none of the input values.
                throw new BackendException("The confirm registration failed", e);
            }
        }
    }
}
