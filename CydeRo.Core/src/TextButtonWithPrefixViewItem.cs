/*
 * Link row with prefix text and a link title, plus an optional button flagged by HasButton.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
	public class TextButtonWithPrefixViewItem : ViewItem
	{
		public string Prefix { get; set; }
		public string LinkTitle { get; set; }
		public bool HasButton { get; set; }
		public string ButtonTitle { get; set; }
		public IMvxCommand ButtonCommand { get; set; }
	}
}
