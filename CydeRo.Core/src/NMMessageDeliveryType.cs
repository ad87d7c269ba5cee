/*
 * Sets whether a message is delivered at once, or at once or on the next subscription.
 */
namespace CydeRo.Core
{
	public enum NMMessageDeliveryType
	{
		Immediately,
		ImmediatelyOrOnNextSubscription
	}
}
