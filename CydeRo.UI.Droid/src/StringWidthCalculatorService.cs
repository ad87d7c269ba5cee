/*
 * Measures text in pixels by inflating list-item layouts off-screen and using their TextView
 * paints, so measurements use the same text settings as those layouts. Each of the two TextViews
 * is inflated from the current top activity on first use and then cached. Until an activity is
 * available, both paths fall back. Amount widths use a dimension resource, and the single-line
 * check reports that the text fits.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Droid.Platform;
using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    public class StringWidthCalculatorService : IStringWidthCalculatorService
    {   
        /// <summary>
        /// Extra pixels added to the measured width of amount strings of five or more characters.
        /// </summary>
        const int IngredientAmountTextWidthWorkaroundForTextLongerThanFiveCharacters = 50;
        
        /// <summary>
        /// Each lock guards the lazy inflation and the measuring of its own cached TextView.
        /// </summary>
        readonly object _ingredientsAmountTextViewLock = new object();
		TextView _ingredientsAmountTextView;
        
        readonly object _ingredientsTextViewLock = new object();
        TextView _ingredientsTextView;

        public float CalculateWidthOfIngredientAmount(string str)
        {
            lock (_ingredientsAmountTextViewLock)
            {
                InflateIngredientsAmountTextViewIfNecessary();

                if (_ingredientsAmountTextView != null)
                {
                    var textBounds = new Rect();
                    var baseWidth = 0;
                    // GetTextBounds gives the tight glyph box of the whole string in this paint.
                    // str must not be null.
                    _ingredientsAmountTextView.Paint.GetTextBounds(str, 0, str.Length, textBounds);

                    // HACK: values shorter than five characters have no extra adapted width
                    if (str.Length >= 5)
                    {
                        // For example, "12.5" measuring 40px returns 40, while "250 ml" measuring
                        // 60px returns 110.
                        baseWidth = textBounds.Width() + IngredientAmountTextWidthWorkaroundForTextLongerThanFiveCharacters;
                    }
                    else
                    {
                        baseWidth = textBounds.Width();
                    }

                    return baseWidth;
                }

                Mvx.Warning(
                    "Cannot inflate layout with no current activity; falling back to default ingredient amount column width");

                // This fixed pixel width is used while no view could be inflated. The field stays
                // null, so the next call tries to inflate again.
                return Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.Resources.GetDimensionPixelSize(Resource.Dimension.shoppinglistcustom_ingredientwidth);
            }
        }
        
        private void InflateIngredientsAmountTextViewIfNecessary()
        {
            if (_ingredientsAmountTextView == null)
            {
                // A null result leaves the field null, so inflation is retried on the next call.
                _ingredientsAmountTextView = InflateLayoutAndFindTextView(Resource.Layout.viewitem_shoppinglistingredientamount, Resource.Id.tvIngredientAmount);
            }
        }
        
        public bool DoesCookingModeIngredientStringFitInALine(string str)
        {
            var widthInfo = CalculateIngredientsStringWidth(str);
            if (widthInfo != null)
            {
                // The string fits when its width is no larger than the usable width. For example,
                // 300px of text in a 320px area fits.
                return widthInfo.TextWidth <= widthInfo.TextViewWidth;
            }

            Mvx.Warning("Cannot measure height of layout with no current activity");
            // Without a measurable view, the string is assumed to fit.
            return true;
        }

        private WidthInfo CalculateIngredientsStringWidth(string text)
        {
            lock (_ingredientsTextViewLock)
            {
                InflateIngredientsTextViewIfNecessary();

                if (_ingredientsTextView != null)
                {
                    var cookingsViewHorizontalPadding = DimensUtils.DpToPx(24);
                    // The usable width is the measured width minus 24dp of padding on each side.
                    // For example, a 1080px measure at 3x density, where 24dp is 72px, leaves 1080
                    // - 144 = 936px. MeasuredWidth comes from the single measure done at
                    // inflation.
                    var ingredientsTextViewWidth = _ingredientsTextView.MeasuredWidth - (2 * cookingsViewHorizontalPadding);

                    var textBounds = new Rect();
                    _ingredientsTextView.Paint.GetTextBounds(text, 0, text.Length, textBounds);
                    var widthInfo = new WidthInfo(textBounds.Width(), ingredientsTextViewWidth);

                    return widthInfo;
                }

                return null;
            }
        }

        private void InflateIngredientsTextViewIfNecessary()
        {
            if (_ingredientsTextView == null)
            {
                _ingredientsTextView = InflateLayoutAndFindTextView(Resource.Layout.viewitem_cookingmodeingredientitem,
                    Resource.Id.tvIngredient);
            }
        }
        
        private TextView InflateLayoutAndFindTextView(int layoutResourceId, int textViewResourceId)
        {
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (activity != null)
            {
                // The layout is measured exactly at the default display's width and at most its
                // height. This measure sets the MeasuredWidth used later.
                var deviceWidth = activity.WindowManager.DefaultDisplay.Width;
				var deviceHeight = activity.WindowManager.DefaultDisplay.Height;
                var inflater = activity.GetSystemService("layout_inflater") as LayoutInflater;
				var parent = new FrameLayout(activity);

				// Inflating with a root attaches the layout to the temporary FrameLayout and
				// returns that FrameLayout. FindViewById below therefore searches inside it.
				var rows = inflater.Inflate(layoutResourceId, parent);
				rows.Measure(View.MeasureSpec.MakeMeasureSpec(deviceWidth, MeasureSpecMode.Exactly),
			    View.MeasureSpec.MakeMeasureSpec(deviceHeight, MeasureSpecMode.AtMost));

			    return rows.FindViewById<TextView>(textViewResourceId);
            }

            return null;
        }

        /// <summary>
        /// A pair of pixel widths: the text's bounds and the space available to it in the view.
        /// </summary>
        private class WidthInfo
        {
            public WidthInfo(int textWidth, int textViewWidth)
            {
                TextWidth = textWidth;
                TextViewWidth = textViewWidth;
            }

            public int TextWidth { get; private set; }
            public int TextViewWidth { get; private set; }
        }
    }
}
