/*
 * An MvvmCross messenger message that carries only its sender and no other data.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class CookbookRecipeSearchStartedMessage : MvxMessage
    {
        public CookbookRecipeSearchStartedMessage(object sender)
            : base(sender)
        {
        }
    }
}
