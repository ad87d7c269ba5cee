/*
 * Kinds of subscription a user can hold; None has value zero and is the default.
 */
namespace CydeRo.Core
{
    public enum SubscriptionType
    {
        None,
        Premium,
        Glutenfree,
        Thermomix,
        /// <summary>
        /// This is an alias with the same value as Glutenfree, so the two cannot be told apart at
        /// run time.
        /// </summary>
        PremiumWithGlutenFreeOption = Glutenfree
    }
}
