/*
 * Converts between dp and px using the display density of the application context, which is
 * resolved from the MvvmCross container on each call.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

namespace CydeRo.UI.Droid
{
    public static class DimensUtils
    {
        public static int DpToPx(int dp)
        {
            // The cast truncates: 3 dp at density 1.5 gives 4.5, so 4 px.
            return (int)(dp * GetDisplayDensity());
        }

        public static int PxToDp(int px)
        {
            return (int)(px / GetDisplayDensity());
        }

        private static float GetDisplayDensity()
        {
            return Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.Resources.DisplayMetrics.Density;
        }
    }
}
