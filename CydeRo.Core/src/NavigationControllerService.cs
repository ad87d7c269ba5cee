/*
 * Exposes the inherited ShowViewModel through a public generic method, so callers can show a view
 * model with a parameter object, presentation bundle and requester.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class NavigationControllerService : MvxNavigatingObject, INavigationControllerService
    {
        public NavigationControllerService()
        {
        }

        public void ShowViewModelWithCustomPresentation<TViewModel>(object parameterBundle, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
        {
            base.ShowViewModel<TViewModel>(parameterBundle, presentationBundle, requestedBy);
        }
    }
}
