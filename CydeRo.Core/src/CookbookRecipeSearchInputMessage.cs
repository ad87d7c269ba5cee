/*
 * Messenger payload carrying the cookbook search text. BBRootViewModel publishes it on every
 * assignment, and the text may be empty or null.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class CookbookRecipeSearchInputMessage : MvxMessage
    {
        public CookbookRecipeSearchInputMessage(object sender, string cookbookRecipeSearchInput) : base(sender)
        {
            CookbookRecipeSearchInput = cookbookRecipeSearchInput;
        }

        public string CookbookRecipeSearchInput { get; private set; }
    }
}
