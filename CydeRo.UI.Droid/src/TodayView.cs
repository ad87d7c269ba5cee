/*
 * Today screen built on the recipe showcase view with TodayViewModel; it turns off the toolbar's
 * up arrow.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    public class TodayView : AbstractRecipeShowcaseView<TodayViewModel>
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set in OnCreate, so the value is already in place when OnShown pushes it to the
            // activity.
            ShowHomeAsUp = false;
        }
    }
}
