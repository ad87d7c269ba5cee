/*
 * Header data: a title, a button caption and a settable button click command.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class TitleAndButtonHeaderViewItem : ViewItem
    {
        public string HeaderTitle { get; set; }

        public string ButtonTitle { get; set; }

        public IMvxCommand ButtonClickedCommand { get; set; }

    }
}
