using System.Collections.Generic;
using MvvmCross.Platform;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System;
using QuasaDex.Misc.Core.ExtensionMethods;

namespace CydeRo.Core
{
	/// <summary>
	/// Common implementation for all BackendServices.
	/// </summary>
	public abstract class AbstractBackendService
	{
		protected readonly IBackendUrlProcessService _urlProcessService;
		protected readonly INMReachabilityService _reachabilityService;
		protected readonly INMHttpClientPool _httpClientPool;

		/// <summary>
		/// This instance is used for http communication, it is created without a proxy and may be suited for cookie handling in the future.
		/// </summary>
		private readonly HttpClient _httpClient;

		// Cyclic dependency:
		// ConfigurationsProcessService uses AbstractBackendService's derivates. AbstractBackendService's derivates rely on a configuration to be in place (thus the dependency on ConfigurationsProcessService).
		private IBackendCompatibilityProcessService _backendCompatibilityProcessService;

		protected AbstractBackendService(IBackendUrlProcessService urlProcessService,
		                                 INMHttpClientPool httpClientPool,
		                                 INMReachabilityService reachabilityService)
		{
			_urlProcessService = urlProcessService;
			_httpClientPool = httpClientPool;
			_reachabilityService = reachabilityService;

			// The client is taken from the shared pool once per service instance and reused for
			// every request it sends.
			_httpClient = GetHttpClientWithTimeout();
		}

		/// <summary>
		/// Lazy getter for IBackendCompatibilityProcessService.
		/// </summary>
		/// <value>The backend compatibility process service.</value>
		protected IBackendCompatibilityProcessService BackendCompatibilityProcessService
		{
			// Resolved on first use rather than injected, because the compatibility service itself
			// depends on the backend services.
			get
			{
				if (_backendCompatibilityProcessService == null)
				{
					_backendCompatibilityProcessService = Mvx.Resolve<IBackendCompatibilityProcessService>();
				}
				return _backendCompatibilityProcessService;
			}
		}

		/// <summary>
		/// Returns a pre-configured <see cref="HttpClient"/> configured with a request timeout.
		/// </summary>
		/// <returns>The http client with timeout.</returns>
		protected HttpClient GetHttpClientWithTimeout()
		{
			// The pool hands out a shared client, so another user may already have sent requests
			// with it.
			var httpClient = _httpClientPool.GetOrCreateHttpClient("", null);
			try
			{
				// just in case someone else used the http client and changed its timeout
				httpClient.Timeout = new TimeSpan(0, 0, 20);
			}
			catch (InvalidOperationException)
			{
				// The timeout can be set only before the first request is issued. If it fails -> ignore.
			}

			return httpClient;
		}

		/// <summary>
		/// Ensures that there is Internet connection available. Throws <see cref="DeviceOfflineException"/> otherwise.
		/// </summary>
		protected async Task EnsureReachability()
		{
			// Checked before every send, so an offline device fails fast with
			// DeviceOfflineException instead of waiting for the 20 second timeout.
			if (!await _reachabilityService.IsInternetConnectionAvailableAsync())
			{
				throw new DeviceOfflineException();
			}
		}

		/// <summary>
		/// Ensures that the backend the app is configured to is compatible with the app. Throws <see cref="BackendIncompatibleException"/> otherwise.
		/// </summary>
		protected async Task EnsureBackendIsCompatible()
		{
			await BackendCompatibilityProcessService.EnsureBackendIsCompatible(true).ConfigureAwait(continueOnCapturedContext: false);
		}

		protected HttpRequestMessage CreatePostRequest(string url, IList<KeyValuePair<string, string>> parameters = null, string authorizationBearerValue = null)
		{
			var request = new HttpRequestMessage(HttpMethod.Post, url);
			if (parameters != null)
			{
				request.Content = new FormUrlEncodedContent(parameters);
			}
			if (!string.IsNullOrEmpty(authorizationBearerValue))
			{
				request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authorizationBearerValue);
			}

			return request;
		}

		protected HttpRequestMessage CreateGetRequest(string url, IList<KeyValuePair<string, string>> parameters = null, string authorizationBearerValue = null)
		{
			// Throws UriFormatException if url is not an absolute URI.
			var uri = new Uri(url);

			if (parameters != null)
			{
				var queryStringBuilder = new StringBuilder();
				foreach (var keyValuePair in parameters)
				{
					// Keys and values are escaped separately so the separators stay literal; for
					// example a=1 and b=x y become a=1&b=x%20y.
					if (queryStringBuilder.Length > 0)
					{
						queryStringBuilder.Append("&");
					}
					var escapedKey = Uri.EscapeDataString(keyValuePair.Key);
					var escapedValue = Uri.EscapeDataString(keyValuePair.Value);
					queryStringBuilder.Append(escapedKey + "=" + escapedValue);
				}

				// Only makes sense if the url does have the '?' at the end
				if (uri.AbsoluteUri.Contains("?"))
				{
					uri = new Uri(uri.AbsoluteUri + "&" + queryStringBuilder);
				}
				else
				{
					uri = new Uri(uri.AbsoluteUri + "?" + queryStringBuilder);
				}
			}

			var request = new HttpRequestMessage(HttpMethod.Get, uri);
			if (!string.IsNullOrEmpty(authorizationBearerValue))
			{
				request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authorizationBearerValue);
			}

			return request;
		}

		protected HttpRequestMessage CreateDeleteRequest(string url, IList<KeyValuePair<string, string>> parameters = null, string authorizationBearerValue = null)
		{
			var uri = new Uri(url);

			if (parameters != null)
			{
				foreach (var keyValuePair in parameters)
				{
					// Unlike the GET builder, an existing parameter with the same key is replaced
					// rather than appended twice.
					uri = uri.AddOrReplaceQueryParameter(keyValuePair.Key, keyValuePair.Value);
				}
			}

			var request = new HttpRequestMessage(HttpMethod.Delete, uri);
			if (!string.IsNullOrEmpty(authorizationBearerValue))
			{
				request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authorizationBearerValue);
			}

			return request;
		}

		/// <summary>
		/// See <see cref="HttpRequestMessage"></see>. When sending with a <c>cancellationToken</c>
		/// <para />Two Exceptions are possible in addition to other <see cref="HttpClient"/> exceptions:
		/// <para />
		/// - If a cancellationToken is
		/// given and the request it cancelled before an (error describing) response is received, a
		/// <see cref="TaskCanceledException"/> is thrown.
		/// <para />
		/// - If there is no http-server at the given ip/port a <see cref="HttpRequestException"/> is thrown.
		/// This type of request exception must be taking into consideration, when sending short polling requests.
		/// </summary>
		/// <exception cref="TaskCanceledException">If the request is cancelled.</exception>
		/// <exception cref="HttpRequestException">If the host could not be reached.</exception>
		protected async Task<HttpResponseMessage> SendRequest(HttpRequestMessage requestMessage, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Reachability is checked before compatibility, so an offline device reports offline
			// rather than a compatibility failure.
			await EnsureReachability().ConfigureAwait(continueOnCapturedContext: false);
			await EnsureBackendIsCompatible().ConfigureAwait(continueOnCapturedContext: false);

			return await _httpClient.SendAsync(requestMessage, cancellationToken)
							  .ConfigureAwait(continueOnCapturedContext: false);
		}

		protected async Task<TContentJsonType> ProcessResponseWithJsonContent<TContentJsonType>(HttpResponseMessage response)
		{
			EnsureSuccessStatusInResponse(response);

			var content = await ProcessResponseWithPlainTextContent(response).ConfigureAwait(continueOnCapturedContext: false);

			// An empty body is rejected here, because deserializing it would not give a usable
			// result.
			if (string.IsNullOrEmpty(content))
			{
				throw new BackendException("The response has no content", response.StatusCode);
			}

			try
			{
				return JsonConvert.DeserializeObject<TContentJsonType>(content);
			}
			catch (Exception exception)
			{
				throw new BackendException(
					string.Format("Failed to deserialize the content of the response as {0}", typeof(TContentJsonType)), exception, response.StatusCode);
			}
		}

		protected async Task<string> ProcessResponseWithPlainTextContent(HttpResponseMessage response)
		{
			EnsureSuccessStatusInResponse(response);

			if (response.Content == null)
			{
				throw new BackendException("The content of the response is null", response.StatusCode);
			}

			var content = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
			if (content == null)
			{
				throw new BackendException("The response has no content", response.StatusCode);
			}
			return content;
		}

		/// <summary>
		/// Only tells whether a token is present; its value never reaches the log.
		/// </summary>
		protected string GetAuthenticationTokenDescriptionForLogging(string appAuthenticationToken)
		{
			if (!string.IsNullOrEmpty(appAuthenticationToken))
			{
				return "***";
			}
			return "null or empty";
		}

		protected void EnsureSuccessStatusInResponse(HttpResponseMessage response)
		{
			if (!response.IsSuccessStatusCode)
			{
				// A 401 is mapped to InvalidCredentialsException so callers can log the user out;
				// every other failure status becomes a BackendException.
				if ((int)response.StatusCode == 401)
				{
					// Unauthorized
					throw new InvalidCredentialsException(false);
				}
				throw new BackendException(response.StatusCode);
			}
		}
	}
}
