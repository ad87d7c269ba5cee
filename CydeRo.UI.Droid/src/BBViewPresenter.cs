using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// The app's presenter: requests go to the registered fragment hosts (BBRootView and the
    /// activities that host pages), and everything else starts an activity.
    /// </summary>
    public class BBViewPresenter : NMSupportFragmentHostsSupportingPresenter
    {
    }
}
