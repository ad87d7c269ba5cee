using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
	/*
	 * This hint has to exist since MVX apparently doesn't want
	 * to permit disimissing a modal without passing a hint.
     * IT is used by all modal views but Android does not want to close it automatically.
     * So this hint is used only to proceed and dismiss modal views on iOS.
	 */
    public class NMCloseModalPresentationHint : MvxPresentationHint
	{

	}
    
}
