/*
 * Messenger message with no payload beyond its sender.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class NotificationSettingsChangedMessage : MvxMessage
    {
        public NotificationSettingsChangedMessage (object sender) : base (sender)
        {
        }
    }
}
