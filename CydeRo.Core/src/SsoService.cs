using System;
using System.Collections.Generic;
using QuasaDex.Misc.Core.Url;

namespace CydeRo.Core
{
	/// <summary>
	/// Implementation of <see cref="ISsoService"/>.
	/// </summary>
	public class SsoService : ISsoService
	{
		private readonly IUlKeyEncodingService _ulKeyEncodingService;
		/// <summary>
		/// Initializes a new instance of the <see cref="SsoService"/> class.
		/// </summary>
		/// <param name="ulKeyEncodingService">Ul key encoding service.</param>
		public SsoService(IUlKeyEncodingService ulKeyEncodingService)
		{
			_ulKeyEncodingService = ulKeyEncodingService;
		}

		/// <summary>
		/// Builds the s so string.
		/// </summary>
		/// <returns>The s so string.</returns>
		/// <param name="targetPath">Target path.</param>
		/// <param name="email">Email.</param>
		/// <param name="password">Password.</param>
		/// <param name="timestamp">Timestamp.</param>
		public string BuildSsoString(string targetPath, string email, string password, DateTime timestamp, string accessCode = null)
		{
			// Null email or password is sent as an empty value, while targetPath is passed as
			// given.
			var parameters = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("u", email ?? string.Empty),
				new KeyValuePair<string, string>("p", password ?? string.Empty),
				new KeyValuePair<string, string>("r", targetPath),
			};
			// The access code is added only when non-empty, before the timestamp.
			if (!string.IsNullOrEmpty(accessCode))
			{
				parameters.Add(new KeyValuePair<string, string>("a", accessCode));
			}
			// The timestamp is converted to UTC first; for example local time 14:05:09 on 1 March
			// at UTC+1 becomes 20xx0301T130509Z.
			parameters.Add(new KeyValuePair<string, string>("t", timestamp.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'")));
			
			return _ulKeyEncodingService.CreateEncodedUlKey(parameters);
		}
	}
}
