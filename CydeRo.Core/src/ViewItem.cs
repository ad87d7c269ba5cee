/*
 * Base view item giving MvvmCross property change notification plus a settable click command.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public abstract class ViewItem: MvxNotifyPropertyChanged
    {
        public IMvxCommand ViewItemClickedCommand { get; set; }
    }
}
