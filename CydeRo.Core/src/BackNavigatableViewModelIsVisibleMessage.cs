/*
 * Messenger message telling subscribers, through IsVisible, whether a back-navigatable view model
 * is visible.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core {
    public class BackNavigatableViewModelIsVisibleMessage : MvxMessage {
        public BackNavigatableViewModelIsVisibleMessage(object sender, bool isVisible) : base(sender) {
            IsVisible = isVisible;
        }

        public bool IsVisible { get; }
    }
}
