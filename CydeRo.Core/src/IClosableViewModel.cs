/*
 * Gives a view model one bindable MvvmCross command for closing itself.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public interface IClosableViewModel
    {
        IMvxCommand CloseCommand { get; }
    }
}
