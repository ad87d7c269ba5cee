// Stand-in for the Material Components binding (not served here): the bottom sheet, app bar,
// navigation view and text field types the app names. Plain: a bottom sheet behaviour keeps its state
// (telling its callback when the state changes) and peek height; the widgets keep their settings.
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomSheet
{
    [Register ("com/google/android/material/bottomsheet/BottomSheetBehavior", DoNotGenerateAcw = true)]
    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateDragging = 1, StateSettling = 2, StateExpanded = 3, StateCollapsed = 4, StateHidden = 5, StateHalfExpanded = 6;

        /// <summary>
        /// From makes a behaviour for any view on first use, while Material throws unless the
        /// view's layout parameters hold a BottomSheetBehavior.
        /// </summary>
        static readonly ConditionalWeakTable<View, BottomSheetBehavior> behaviors = new ConditionalWeakTable<View, BottomSheetBehavior> ();
        View bottomSheet;
        BottomSheetCallback callback;
        int state = StateCollapsed;

        public BottomSheetBehavior () { }

        /// <summary>The behaviour of the view's bottom sheet (one per view, made on first use).</summary>
        public static BottomSheetBehavior From (View view)
            => behaviors.GetValue (view, v => new BottomSheetBehavior { bottomSheet = v });

        public virtual int State {
            get => state;
            // Any value is stored and reported to the callback at once. Material throws for
            // StateDragging and StateSettling, and ignores StateHidden unless Hideable is set.
            set {
                if (state == value)
                    return;
                state = value;
                callback?.OnStateChanged (bottomSheet, value);
            }
        }

        public virtual int PeekHeight { get; set; }
        public virtual bool FitToContents { get; set; } = true;
        public virtual bool Hideable { get; set; }

        public virtual void SetBottomSheetCallback (BottomSheetCallback callback) => this.callback = callback;

        [Register ("com/google/android/material/bottomsheet/BottomSheetBehavior$BottomSheetCallback", DoNotGenerateAcw = true)]
        public abstract class BottomSheetCallback : Java.Lang.Object
        {
            protected BottomSheetCallback () { }
            /// <summary>
            /// OnSlide is never called by this stub.
            /// </summary>
            public abstract void OnSlide (View bottomSheet, float slideOffset);
            public abstract void OnStateChanged (View bottomSheet, int newState);
        }
    }

    [Register ("com/google/android/material/bottomsheet/BottomSheetDialog", DoNotGenerateAcw = true)]
    public class BottomSheetDialog : AndroidX.AppCompat.App.AppCompatDialog
    {
        public BottomSheetDialog (Context context) : base (context) { }
        public BottomSheetDialog (Context context, int theme) : base (context, theme) { }
    }

    [Register ("com/google/android/material/bottomsheet/BottomSheetDialogFragment", DoNotGenerateAcw = true)]
    public class BottomSheetDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment
    {
        public BottomSheetDialogFragment () { }
        protected BottomSheetDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public override global::Android.App.Dialog OnCreateDialog (global::Android.OS.Bundle savedInstanceState) => new BottomSheetDialog (Activity, Theme);
    }
}

namespace Google.Android.Material.AppBar
{
    [Register ("com/google/android/material/appbar/CollapsingToolbarLayout", DoNotGenerateAcw = true)]
    public class CollapsingToolbarLayout : FrameLayout
    {
        public CollapsingToolbarLayout (Context context) : base (context) { }
        public CollapsingToolbarLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public CollapsingToolbarLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        protected CollapsingToolbarLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public string Title { get; set; }
        public bool ScrimsShown { get; private set; }

        public virtual void SetScrimsShown (bool shown, bool animate) => ScrimsShown = shown;
        public void SetScrimsShown (bool shown) => SetScrimsShown (shown, false);
    }
}

namespace Google.Android.Material.Navigation
{
    [Register ("com/google/android/material/navigation/NavigationView", DoNotGenerateAcw = true)]
    public class NavigationView : FrameLayout
    {
        public NavigationView (Context context) : base (context) { }
        public NavigationView (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected NavigationView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public IMenu Menu { get; } = new global::Android.Views.Menu ();

        /// <summary>
        /// This event is never raised in this stub.
        /// </summary>
        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs (bool handled, IMenuItem menuItem)
            {
                Handled = handled;
                MenuItem = menuItem;
            }
            public bool Handled { get; set; }
            public IMenuItem MenuItem { get; }
        }
    }
}

namespace Google.Android.Material.TextField
{
    [Register ("com/google/android/material/textfield/TextInputLayout", DoNotGenerateAcw = true)]
    public class TextInputLayout : LinearLayout
    {
        public const int EndIconCustom = -1, EndIconNone = 0, EndIconPasswordToggle = 1, EndIconClearText = 2, EndIconDropdownMenu = 3;

        public TextInputLayout (Context context) : base (context) { }
        public TextInputLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected TextInputLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public string Hint { get; set; }
        public string Error { get; set; }
        public int EndIconMode { get; set; }
        /// <summary>
        /// This stub keeps the flag apart from EndIconMode. In Material, turning the toggle on or
        /// off also sets EndIconMode to the password toggle or to none.
        /// </summary>
        public bool PasswordVisibilityToggleEnabled { get; set; }
    }

    [Register ("com/google/android/material/textfield/TextInputEditText", DoNotGenerateAcw = true)]
    public class TextInputEditText : AndroidX.AppCompat.Widget.AppCompatEditText
    {
        public TextInputEditText (Context context) : base (context) { }
        public TextInputEditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected TextInputEditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
