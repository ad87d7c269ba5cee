/*
 * Messenger message reporting the user's logged-in state in IsLoggedIn, set at construction.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core {
    public class UserUpdatedMessage : MvxMessage {

        public UserUpdatedMessage(object sender, bool isLoggedIn) : base(sender) {
            IsLoggedIn = isLoggedIn;
        }

        public bool IsLoggedIn { get; private set; }
    }
}
