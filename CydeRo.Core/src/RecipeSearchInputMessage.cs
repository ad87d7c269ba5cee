/*
 * Messenger payload carrying recipe search text. BBRootViewModel publishes it when its input
 * changes and ignores copies whose sender is a BBRootViewModel.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class RecipeSearchInputMessage : MvxMessage
    {
        public RecipeSearchInputMessage(object sender, string recipeSearchInput) : base(sender)
        {
            RecipeSearchInput = recipeSearchInput;
        }

        public string RecipeSearchInput { get; private set; }
    }
}
