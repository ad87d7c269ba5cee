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
        // The recipe type choice after a login (LoginViewModel, RecipeDetailsLoginSubViewModel).
        GlutenfreeOnSubscriptionProfile = UserProfileRecipeTypeSearchSelection,
        SubscriptionsViewFromProfile = UserProfileRecipeTypeSearchSelection,
        GluttenFreeConformation = UserProfileRecipeTypeSearchSelection,
        GluttenFreeConformationToAllRecipes = UserProfileRecipeTypeSearchSelection
    }
}
