/*
 * Computes the pixel height a recipe details title item will need. It inflates the matching layout
 * off-screen with MvvmCross binding against that item, then measures it at the full display width.
 * Regular and locked headers use different layouts. Any other item type, or no current activity,
 * gives 0.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using QuasaDex.Core.Droid.Fragging.Fragments;
using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    public class ViewItemHeightCalculationService : IViewItemHeightCalculatorService
    {
        public int CalculateRecipeDetailsTitleViewItemHeight(ViewItem viewItem)
        {
            var result = 0;
            
            if (viewItem is RecipeDetailsHeaderViewItem)
            {
                result = CalculateHeightOfLayout(Resource.Layout.view_recipedetailstitle, viewItem);
            }
            else if (viewItem is RecipeDetailsLockedHeaderViewItem)
            {
                result = CalculateHeightOfLayout(Resource.Layout.view_recipedetailslockedtitle, viewItem);
            }

            return result;
        }

        private int CalculateHeightOfLayout(int layoutId, ViewItem viewItem)
        {
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (activity != null)
            {
                var inflater = activity.GetSystemService("layout_inflater") as LayoutInflater;
                var parent = new FrameLayout(activity);
                
                // viewItem is the binding's data context, so bound content is filled in before
                // measuring and the height reflects the actual content. With attachToRoot false,
                // the parent only supplies layout params.
                var dummyView = new MvxAndroidBindingContext(activity, new MvxSimpleLayoutInflaterHolder(inflater), viewItem).BindingInflate(layoutId, parent, false);
                var deviceWidth = activity.WindowManager.DefaultDisplay.Width;
                // Width is exact and height is unspecified, so the view reports its natural
                // content height.
                dummyView.Measure(View.MeasureSpec.MakeMeasureSpec(deviceWidth, MeasureSpecMode.Exactly),
                    View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));

                return dummyView.MeasuredHeight;
            }

            Mvx.Warning("Cannot measure height of layout with no current activity");
			// This 0 looks the same to callers as the result for an unsupported item type.
			return 0;			
        }
    }
}
