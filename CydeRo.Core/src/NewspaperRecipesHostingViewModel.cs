/*
 * Hosting view model that shows NewspaperRecipesViewModel when started and offers a command that
 * closes itself.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class NewspaperRecipesHostingViewModel : BBViewModel, IClosableViewModel
    {
        public override void Start()
        {
            base.Start();
            ShowViewModel<NewspaperRecipesViewModel>();
        }

        public IMvxCommand CloseCommand
        {
            get { return new MvxCommand(() => Close(this)); }
        }
    }
}
