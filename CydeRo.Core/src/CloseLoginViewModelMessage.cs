/*
 * Messenger message with no payload; when it arrives, the unlocked-recipe screen retries the
 * recipe unlock.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class CloseLoginViewModelMessage : MvxMessage
    {
        public CloseLoginViewModelMessage(object sender)
            : base(sender)
        {
        }
    }
}
