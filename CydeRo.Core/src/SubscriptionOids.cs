/*
 * String ids for the three print subscriptions: the standard one, the mix one and the gluten-free
 * one.
 */
namespace CydeRo.Core
{
	public static class SubscriptionOids
	{
		public const string Print = "1002201";
		public const string PrintThermomix = "1002200";
		public const string PrintGlutenfree = "1002203";
	}
}
