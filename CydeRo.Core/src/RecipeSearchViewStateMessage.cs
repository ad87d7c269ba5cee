/*
 * Messenger payload carrying a recipe search view state; on receipt, BBRootViewModel copies it
 * into its bindable RecipeSearchViewState.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class RecipeSearchViewStateMessage : MvxMessage
    {
        public RecipeSearchViewStateMessage(object sender, RecipeSearchViewState viewState) : base(sender)
        {
            ViewState = viewState;
        }

        public RecipeSearchViewState ViewState { get; private set; }
    }
}
