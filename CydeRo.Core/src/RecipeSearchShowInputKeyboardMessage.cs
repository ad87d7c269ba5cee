/*
 * Payload-free message whose type is the signal; it is published when the search deep link is
 * handled.
 */
namespace CydeRo.Core
{
    using MvvmCross.Plugins.Messenger;

    public class RecipeSearchShowInputKeyboardMessage : MvxMessage
    {
        public RecipeSearchShowInputKeyboardMessage(object sender)
            : base(sender)
        {
        }
    }
}
