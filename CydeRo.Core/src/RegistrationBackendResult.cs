/*
 * Outcomes of a registration request to the backend, each naming the app's next step.
 */
namespace CydeRo.Core
{
	public enum RegistrationBackendResult
	{
		EmailWithSecurityCodeSent,
		SuggestPasswordReset,
		ContactCustomerSupport,
		ShowErrorMessageFromResponse
	}
}
