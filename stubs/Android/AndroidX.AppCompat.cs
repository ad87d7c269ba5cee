// Stand-in for the AndroidX AppCompat binding (not served here). Plain: the support action bar keeps
// its title and display options (there is always one, toolbar or not); the AppCompat alert dialog is
// an Android.App.Dialog, so once shown it is listed in Dialog.Open for a host to read and answer.
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// Imitates the AppCompat activity, action bar, dialogs and toolbar widgets. The activity hands
    /// out an action bar that only records its title, flags and indicator, the builder makes an
    /// AlertDialog through the shared builder base, and the drawer toggle and popup menu act on
    /// nothing.
    /// </summary>
    [Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        ActionBar supportActionBar;

        public AppCompatActivity () { }
        protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        /// <summary>
        /// The getter never gives null here. AppCompat gives null when the theme has no action bar
        /// and no toolbar has been set.
        /// </summary>
        public virtual ActionBar SupportActionBar => supportActionBar ??= new ActionBar (null);

        public virtual void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar) => supportActionBar = new ActionBar (toolbar);

        /// <summary>
        /// This stub always returns false. AppCompat navigates to the parent activity when one is
        /// declared and then returns true.
        /// </summary>
        public virtual bool OnSupportNavigateUp () => false;
    }

    [Register ("androidx/appcompat/app/ActionBar", DoNotGenerateAcw = true)]
    public class ActionBar : Java.Lang.Object
    {
        public const int DisplayUseLogo = 1, DisplayShowHome = 2, DisplayHomeAsUp = 4, DisplayShowTitle = 8, DisplayShowCustom = 16;

        internal ActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar) { Toolbar = toolbar; }

        internal AndroidX.AppCompat.Widget.Toolbar Toolbar { get; }
        /// <summary>
        /// Setting the title here leaves the toolbar's own Title unchanged. AppCompat shows it on
        /// the toolbar.
        /// </summary>
        public virtual string Title { get; set; }
        public virtual int DisplayOptions { get; set; } = DisplayShowHome | DisplayShowTitle;
        public Drawable HomeAsUpIndicator { get; private set; }

        void SetOption (int option, bool enabled) => DisplayOptions = enabled ? DisplayOptions | option : DisplayOptions & ~option;

        public virtual void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) => SetOption (DisplayHomeAsUp, showHomeAsUp);
        public virtual void SetDisplayShowHomeEnabled (bool showHome) => SetOption (DisplayShowHome, showHome);
        public virtual void SetDisplayShowTitleEnabled (bool showTitle) => SetOption (DisplayShowTitle, showTitle);
        public virtual void SetHomeAsUpIndicator (Drawable indicator) => HomeAsUpIndicator = indicator;
        /// <summary>
        /// The id is ignored here, unlike the Drawable overload. AppCompat loads the resource as
        /// the indicator.
        /// </summary>
        public virtual void SetHomeAsUpIndicator (int resId) { }
    }

    [Register ("androidx/appcompat/app/AppCompatDialog", DoNotGenerateAcw = true)]
    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog (Context context) : base (context) { }
        public AppCompatDialog (Context context, int theme) : base (context, theme) { }
    }

    [Register ("androidx/appcompat/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : AppCompatDialog
    {
        protected AlertDialog (Context context) : base (context) { }

        [Register ("androidx/appcompat/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
        public class Builder : AlertDialogBuilder<Builder, AlertDialog>
        {
            public Builder (Context context) : base (context) { }
            /// <summary>
            /// The theme id is dropped in this stub. AppCompat styles the dialog with it.
            /// </summary>
            public Builder (Context context, int themeResId) : base (context) { }

            protected override AlertDialog NewDialog () => new AlertDialog (Context);
        }
    }

    [Register ("androidx/appcompat/app/AppCompatDialogFragment", DoNotGenerateAcw = true)]
    public class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        public AppCompatDialogFragment () { }
        protected AppCompatDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    /// <summary>The drawer toggle keeps its indicator settings; it draws nothing.</summary>
    [Register ("androidx/appcompat/app/ActionBarDrawerToggle", DoNotGenerateAcw = true)]
    public class ActionBarDrawerToggle : Java.Lang.Object
    {
        public ActionBarDrawerToggle (Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, AndroidX.AppCompat.Widget.Toolbar toolbar,
            int openDrawerContentDescRes, int closeDrawerContentDescRes) { }

        public bool DrawerIndicatorEnabled { get; set; } = true;
        public View.IOnClickListener ToolbarNavigationClickListener { get; set; }

        public void SetHomeAsUpIndicator (int resId) { }
        public void SetHomeAsUpIndicator (Drawable indicator) { }
        public void SyncState () { }
        public void OnConfigurationChanged (Configuration newConfig) { }
        public virtual void OnDrawerClosed (View drawerView) { }
        public virtual void OnDrawerOpened (View drawerView) { }
        public virtual void OnDrawerSlide (View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged (int newState) { }
    }
}

namespace AndroidX.AppCompat.Widget
{
    [Register ("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
    public class Toolbar : ViewGroup
    {
        public Toolbar (Context context) : base (context) { }
        public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public Toolbar (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        protected Toolbar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public string Title { get; set; }
    }

    /// <summary>A popup menu: Show() shows nothing here; its menu gets no items from menu resources.</summary>
    [Register ("androidx/appcompat/widget/PopupMenu", DoNotGenerateAcw = true)]
    public class PopupMenu : Java.Lang.Object
    {
        IOnMenuItemClickListener listener;

        public PopupMenu (Context context, View anchor) { MenuInflater = new MenuInflater (context); }

        public IMenu Menu { get; } = new Android.Views.Menu ();
        public MenuInflater MenuInflater { get; }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        /// <summary>
        /// The listener is stored but never called here, because no item can be clicked.
        /// </summary>
        public void SetOnMenuItemClickListener (IOnMenuItemClickListener listener) => this.listener = listener;
        public void Show () { }
        public void Dismiss () { }

        [Register ("androidx/appcompat/widget/PopupMenu$OnMenuItemClickListener", "", "AndroidX.AppCompat.Widget.PopupMenu/IOnMenuItemClickListenerInvoker")]
        public interface IOnMenuItemClickListener : IJavaObject
        {
            bool OnMenuItemClick (IMenuItem item);
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs (bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }

    [Register ("androidx/appcompat/widget/AppCompatSeekBar", DoNotGenerateAcw = true)]
    public class AppCompatSeekBar : SeekBar
    {
        public AppCompatSeekBar (Context context) : base (context) { }
        public AppCompatSeekBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected AppCompatSeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("androidx/appcompat/widget/AppCompatEditText", DoNotGenerateAcw = true)]
    public class AppCompatEditText : EditText
    {
        public AppCompatEditText (Context context) : base (context) { }
        public AppCompatEditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public AppCompatEditText (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        protected AppCompatEditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("androidx/appcompat/widget/AppCompatImageView", DoNotGenerateAcw = true)]
    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView (Context context) : base (context) { }
        public AppCompatImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected AppCompatImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("androidx/appcompat/widget/SwitchCompat", DoNotGenerateAcw = true)]
    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat (Context context) : base (context) { }
        public SwitchCompat (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected SwitchCompat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
