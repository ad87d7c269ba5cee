/*
 * Outcome of the alert about a changed number of persons: canceled, not shown or confirmed.
 */
namespace CydeRo.Core
{
	public enum PersonAmountChangeAlertResult
	{
		Canceled,
		NotShown,
		Confirmed
	}
}
