/*
 * Messenger message published after the unlocked recipe has been marked as a favorite.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class UnlockedRecipeAddedToCookbookMessage : MvxMessage
    {
        public UnlockedRecipeAddedToCookbookMessage(object sender)
            : base(sender)
        {
        }
    }
}
