/*
 * Custom FrameLayout that inflates the double_button layout into itself and turns taps on its two
 * buttons into calls to bindable minus and plus commands. Every constructor runs Initialize, so
 * the layout and handlers are wired whether the view is built in code or from XML. The commands
 * are read only when a tap happens, so they can be assigned after construction.
 */
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// The Java-side name lets XML layouts declare this widget by that name.
    /// </summary>
    [Register("cydero.ui.droid.DoubleButtonWidget")]
    public class DoubleButtonWidget : FrameLayout
    {
        public DoubleButtonWidget(Context context) : base(context)
        {
            Initialize(context);
        }

        public DoubleButtonWidget(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        public DoubleButtonWidget(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);
        }

        public ICommand MinusButtonClickCommand { get; set; }
        public ICommand PlusButtonClickCommand { get; set; }

        void Initialize(Context context)
        {
            InflateLayout(context);
        }

        private void InflateLayout(Context context)
        {
            // With attachToRoot true, the inflated children are added to this widget, and the view
            // returned is the widget itself.
            View view = ((LayoutInflater)context.GetSystemService("layout_inflater")).Inflate(Resource.Layout.double_button, this, true);

            view.FindViewById<Button>(Resource.Id.button_down).Click += (sender, e) =>
            {
                // A null command makes the tap do nothing.
                MinusButtonClickCommand?.Execute(null);
            };

            view.FindViewById<Button>(Resource.Id.button_up).Click += (sender, e) =>
            {
                PlusButtonClickCommand?.Execute(null);
            };
        }
    }
}
