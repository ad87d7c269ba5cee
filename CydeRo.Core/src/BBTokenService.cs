/*
 * Parses raw token data with the injected JWT token service and wraps the result in a BBToken for
 * subscription queries.
 */
namespace CydeRo.Core
{
	public class BBTokenService : IBBTokenService
    {
		private readonly INMJwtTokenService _jwtTokenService;

		public BBTokenService(INMJwtTokenService jwtTokenService)
		{
			_jwtTokenService = jwtTokenService;
		}

		public IBBToken ParseToken(string tokenData)
		{
			return new BBToken(_jwtTokenService.ParseToken(tokenData));
		}
    }
}
