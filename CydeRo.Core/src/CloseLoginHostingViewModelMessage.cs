/*
 * Messenger payload that makes a subscribed LoginHostingViewModel close itself.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class CloseLoginHostingViewModelMessage : MvxMessage
    {
        public CloseLoginHostingViewModelMessage(object sender) : base(sender)
        {
        }
    }
}
