// Stand-in for Mono.Android (not served here): Android.Widget. Plain: widgets keep what is set on
// them (text, colours, checked state, progress, selection, adapter) and raise nothing by themselves.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    /// <summary>
    /// Imitates Android's layouts and widgets as holders of values: most setters only store what
    /// they are given, the adapters report no items, and no layout, measuring or drawing happens.
    /// Only two paths raise an event: a change of checked state on a compound button, and a direct
    /// call to the editor-action method.
    /// </summary>
    [Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public class FrameLayout : ViewGroup
    {
        public FrameLayout (Context context) : base (context) { }
        public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
        protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        [Register ("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams (int width, int height) : base (width, height) { }
            public int Gravity { get; set; }
        }
    }

    [Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
    public class LinearLayout : ViewGroup
    {
        public LinearLayout (Context context) : base (context) { }
        public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
        protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public Orientation Orientation { get; set; }
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    [Register ("android/widget/ScrollView", DoNotGenerateAcw = true)]
    public class ScrollView : FrameLayout
    {
        public ScrollView (Context context) : base (context) { }
        public ScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected ScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        public TextView (Context context) : base (context) { }
        public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public TextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        public TextView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
        protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public Java.Lang.ICharSequence TextFormatted { get; set; }
        public string Text {
            get => TextFormatted?.ToString () ?? "";
            set => TextFormatted = new Java.Lang.String (value);
        }
        public string Hint { get; set; }
        public GravityFlags Gravity { get; set; }
        public float TextSize { get; private set; }
        public Color CurrentTextColor { get; private set; }
        public ColorStateList TextColors { get; private set; }
        public int MaxLines { get; private set; } = int.MaxValue;
        public int TextAppearance { get; private set; }
        public TextPaint Paint { get; } = new TextPaint ();
        /// <summary>
        /// Both are always 0 in this stub, unlike Android, which works them out from the laid-out
        /// text and font.
        /// </summary>
        public int LineCount => 0;
        public int LineHeight => 0;

        /// <summary>
        /// None of these three events is raised when Text changes in this stub. On Android they
        /// follow every edit.
        /// </summary>
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetText (int resid) => Text = Resources.GetString (resid);
        public void SetTextColor (Color color) => CurrentTextColor = color;
        public void SetTextColor (ColorStateList colors) => TextColors = colors;
        /// <summary>
        /// The unit is ignored and the size is stored as given. Android converts it to pixels
        /// first, so SetTextSize(Sp, 14) reads back 14 here, not a pixel value.
        /// </summary>
        public void SetTextSize ([GeneratedEnum] ComplexUnitType unit, float size) => TextSize = size;
        public void SetTextAppearance (int resId) => TextAppearance = resId;
        public void SetTextAppearance (Context context, int resId) => TextAppearance = resId;
        public void SetMaxLines (int maxLines) => MaxLines = maxLines;
        public void SetCompoundDrawablesWithIntrinsicBounds (int left, int top, int right, int bottom) { }
        /// <summary>
        /// The watcher is dropped in this stub and never called. Android calls it around each text
        /// change.
        /// </summary>
        public void AddTextChangedListener (ITextWatcher watcher) { }
        public void RemoveTextChangedListener (ITextWatcher watcher) { }

        /// <summary>Does what the keyboard's action key does: raises EditorAction; true if handled.</summary>
        public bool OnEditorAction ([GeneratedEnum] ImeAction actionCode)
        {
            var e = new EditorActionEventArgs (false, actionCode, null);
            EditorAction?.Invoke (this, e);
            return e.Handled;
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs (bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
    }

    [Register ("android/widget/EditText", DoNotGenerateAcw = true)]
    public class EditText : TextView
    {
        public EditText (Context context) : base (context) { }
        public EditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public EditText (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        protected EditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public bool ShowSoftInputOnFocus { get; set; } = true;
    }

    [Register ("android/widget/Button", DoNotGenerateAcw = true)]
    public class Button : TextView
    {
        public Button (Context context) : base (context) { }
        public Button (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected Button (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("android/widget/CompoundButton", DoNotGenerateAcw = true)]
    public abstract class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton (Context context) : base (context) { }
        protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected CompoundButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual bool Checked {
            get => isChecked;
            set {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    [Register ("android/widget/CheckBox", DoNotGenerateAcw = true)]
    public class CheckBox : CompoundButton
    {
        public CheckBox (Context context) : base (context) { }
        public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected CheckBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
    public class ImageView : View
    {
        public ImageView (Context context) : base (context) { }
        public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public ImageView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public Drawable Drawable { get; private set; }
        public int ImageResource { get; private set; }
        public ColorFilter ColorFilter { get; private set; }

        /// <summary>
        /// Only the id is recorded here, so Drawable keeps its old value. Android loads the
        /// resource and makes it the drawable.
        /// </summary>
        public virtual void SetImageResource (int resId) => ImageResource = resId;
        public virtual void SetImageDrawable (Drawable drawable) => Drawable = drawable;
        /// <summary>
        /// The bitmap is ignored in this stub. Android shows it and makes it the view's drawable.
        /// </summary>
        public virtual void SetImageBitmap (Bitmap bm) { }
        public void SetColorFilter (Color color) => ColorFilter = new PorterDuffColorFilter (color, PorterDuff.Mode.SrcAtop);
        public void SetColorFilter (ColorFilter cf) => ColorFilter = cf;
    }

    [Register ("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public class ImageButton : ImageView
    {
        public ImageButton (Context context) : base (context) { }
        public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected ImageButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
    public class ProgressBar : View
    {
        public ProgressBar (Context context) : base (context) { }
        public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected ProgressBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual int Max { get; set; } = 100;
        /// <summary>
        /// The value is stored unclamped in this stub, so 150 with Max 100 reads back 150. Android
        /// clamps it to the range up to Max.
        /// </summary>
        public virtual int Progress { get; set; }
    }

    [Register ("android/widget/AbsSeekBar", DoNotGenerateAcw = true)]
    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar (Context context) : base (context) { }
        protected AbsSeekBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected AbsSeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public Drawable Thumb { get; set; } = new ColorDrawable ();
        public int ThumbOffset { get; set; }
    }

    [Register ("android/widget/SeekBar", DoNotGenerateAcw = true)]
    public class SeekBar : AbsSeekBar
    {
        public SeekBar (Context context) : base (context) { }
        public SeekBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected SeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        /// <summary>
        /// This stub never raises the event, not even when Progress is set. Android reports such
        /// changes with fromUser false.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs (SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
    }

    [Register ("android/widget/Adapter", "", "Android.Widget.IAdapterInvoker")]
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
    }

    [Register ("android/widget/ListAdapter", "", "Android.Widget.IListAdapterInvoker")]
    public interface IListAdapter : IAdapter { }

    [Register ("android/widget/SpinnerAdapter", "", "Android.Widget.ISpinnerAdapterInvoker")]
    public interface ISpinnerAdapter : IAdapter { }

    [Register ("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter () { }
        protected BaseAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public abstract int Count { get; }
        public virtual int ViewTypeCount => 1;
        public virtual bool HasStableIds => false;
        public abstract Java.Lang.Object GetItem (int position);
        public abstract long GetItemId (int position);
        public virtual int GetItemViewType (int position) => 0;
        public abstract View GetView (int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView (int position, View convertView, ViewGroup parent) => GetView (position, convertView, parent);
        /// <summary>
        /// This does nothing in this stub. Android tells the registered observers, so attached
        /// views refresh.
        /// </summary>
        public virtual void NotifyDataSetChanged () { }
        public virtual void NotifyDataSetInvalidated () { }
    }

    /// <summary>An adapter over a string array resource; no resources are read here, so it is empty.</summary>
    [Register ("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
    public class ArrayAdapter : BaseAdapter
    {
        public ArrayAdapter (Context context, int resource) { }

        /// <summary>
        /// The text array id is ignored and the adapter stays empty. Android fills it from the
        /// array resource.
        /// </summary>
        public static ArrayAdapter CreateFromResource (Context context, int textArrayResId, int textViewResId) => new ArrayAdapter (context, textViewResId);

        public override int Count => 0;
        public override Java.Lang.Object GetItem (int position) => null;
        public override long GetItemId (int position) => position;
        public override View GetView (int position, View convertView, ViewGroup parent) => convertView;
        public virtual void SetDropDownViewResource (int resource) { }
    }

    [Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView (Context context) : base (context) { }
        protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected AdapterView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs (AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    [Register ("android/widget/Spinner", DoNotGenerateAcw = true)]
    public class Spinner : AdapterView
    {
        public Spinner (Context context) : base (context) { }
        public Spinner (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected Spinner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public ISpinnerAdapter Adapter { get; set; }
        public int SelectedItemPosition { get; private set; }

        /// <summary>
        /// This only stores the position, without a range check, and ItemSelected is never raised.
        /// Android reports a changed selection to the listener.
        /// </summary>
        public void SetSelection (int position) => SelectedItemPosition = position;
    }
}
