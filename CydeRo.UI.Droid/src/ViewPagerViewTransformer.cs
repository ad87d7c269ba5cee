using Android.Runtime;
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace CydeRo.UI.Droid
{
    // use this to add some padding to ViewPager pages so they don't take up the whole screen
    public class ViewPagerViewTransformer : Java.Lang.Object, ViewPager.IPageTransformer
    {
        public ViewPagerViewTransformer(ViewPager pager)
        {
            // 12 dp on each side; with clipping to padding off, neighbouring pages draw into the
            // padding.
            int padding = DimensUtils.DpToPx(12);
            pager.SetClipToPadding(false);
            pager.SetPadding(padding, 0, padding, 0);
        }

        /// <summary>
        /// Pages are left unchanged; only the constructor's padding has an effect.
        /// </summary>
        public void TransformPage(View page, float position)
        {
        }
    }
}
