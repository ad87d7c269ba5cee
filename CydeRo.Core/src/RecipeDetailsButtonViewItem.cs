/*
 * Plain view item pairing a button title with the command its click runs.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
	public class RecipeDetailsButtonViewItem : ViewItem
	{
		public string ClickCommandTitle { get; set; }
		public IMvxCommand ClickCommand { get; set; }
	}
}
