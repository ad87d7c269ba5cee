/*
 * Presentation hint that carries an optional view-model request for a presenter to act on
 * afterwards; null means none.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class NMCloseModalToRootPresentationHint : MvxPresentationHint
    {
        public NMCloseModalToRootPresentationHint(MvxViewModelRequest navigateAfterClosingRequest = null)
        {
            ViewModelRequest = navigateAfterClosingRequest;
        }

        public MvxViewModelRequest ViewModelRequest { get; private set; }
    }
}
