/*
 * Shows a view model with a custom presentation, taking its parameters as a plain object plus an
 * optional presentation bundle. Unlike the completion-tracking show calls, it returns void and
 * requires only IMvxViewModel.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public interface INavigationControllerService
    {
        void ShowViewModelWithCustomPresentation<TViewModel>(object parameterBundle,
                                                             IMvxBundle presentationBundle = null,
                                                             MvxRequestedBy requestedBy = null)
            where TViewModel : IMvxViewModel;
    }
}
