/*
 * Messenger message type that carries only its sender and no payload.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class LoginViewClosedMessage : MvxMessage
    {
        public LoginViewClosedMessage(object sender)
            : base(sender)
        {
        }
    }
}
