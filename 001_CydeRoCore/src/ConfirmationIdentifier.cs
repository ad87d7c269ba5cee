namespace CydeRo.Core
{
    /// <summary>
    /// Identifiers for confirmations so ConfirmationDialogService can identificate the right one.
    /// </summary>
    public enum ConfirmationIdentifier
    {
        UserProfileRecipeTypeSelection,
        UserProfileRecipeTypeSearchSelection,
        None,
        GlutenfreeOnSubscriptionProfile,
        SubscriptionsViewFromProfile,
        GluttenFreeConformation,
        GluttenFreeConformationToAllRecipes
    }
}
