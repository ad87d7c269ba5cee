/*
 * Messenger message carrying only the sender; subscribers react to the type alone.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core {
    public class RecipeSearchAddRecentlySearchedTermCommandMessage : MvxMessage {

        public RecipeSearchAddRecentlySearchedTermCommandMessage(object sender) : base(sender) {
        }
    }
}
