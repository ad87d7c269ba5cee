/*
 * View item with a title, body text and a command that runs when the text is clicked.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
	public class RecipeDetailsLockedHeaderViewItem : ViewItem
	{
		public string Title { get; set; }
		public string Text { get; set; }
		public IMvxCommand TextClickedCommand { get; set; }
	}
}
