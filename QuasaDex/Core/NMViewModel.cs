using MvvmCross.Core.ViewModels;

namespace QuasaDex.Core.Core
{
    /// <summary>
    /// Base of the screens' view models; the views call OnViewModelWillAppear and
    /// OnViewModelWillDisappear each time they are shown and hidden.
    /// </summary>
    public abstract class NMViewModel : MvxViewModel
    {
        public virtual void OnViewModelWillAppear()
        {
        }

        public virtual void OnViewModelWillDisappear()
        {
        }
    }
}
