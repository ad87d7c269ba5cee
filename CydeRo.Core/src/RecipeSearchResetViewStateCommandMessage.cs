/*
 * Messenger message that carries only its sender and no other data.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class RecipeSearchResetViewStateCommandMessage : MvxMessage
    {
        public RecipeSearchResetViewStateCommandMessage(object sender)
            : base(sender)
        {
        }
    }
}
