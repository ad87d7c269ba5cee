/*
 * Salutation chosen at registration; None has value zero and is the default.
 */
namespace CydeRo.Core
{
	public enum RegistrationSalutation
	{
		None,
		Mr,
		Mrs
	}
}
