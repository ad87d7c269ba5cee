/*
 * Messenger message carrying only its sender; its type is the signal.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core {
    public class RecipeFiltersUpdatedMessage : MvxMessage {

        public RecipeFiltersUpdatedMessage(object sender) : base(sender) {
		}
	}
}
