using Android.Content;
using MvvmCross.Droid.Views;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// The app's views container. The setup fills it with the activities and fragments of this
    /// assembly, each under the view model its base class names; views without one, like the
    /// splash screen, are left out.
    /// </summary>
    public class BBViewsContainer : MvxAndroidViewsContainer
    {
        public BBViewsContainer(Context applicationContext) : base(applicationContext)
        {
        }
    }
}
