/*
 * Adds to its list-section base a header visibility flag and an item click command, both plain
 * settable properties.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class HeaderListSectionViewItem<T> : NMListSectionViewItem<T>
    {
        public HeaderListSectionViewItem() 
            : base()
        { }

        public bool ShowsHeader { get; set; }

        public ICommand ItemClickCommand { get; set; }
    }
}
