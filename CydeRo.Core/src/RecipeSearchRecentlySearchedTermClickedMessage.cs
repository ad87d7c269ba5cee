/*
 * Messenger signal that a recently searched term was clicked, carrying only the sender.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
	public class RecipeSearchRecentlySearchedTermClickedMessage : MvxMessage
	{
		public RecipeSearchRecentlySearchedTermClickedMessage(object sender) : base(sender)
		{
		}
    }
}
