// Stand-in for Mono.Android (not served here): Android.Views. Views never render here: a view keeps
// what is set on it (visibility, padding, layout params, listeners) and a view group its children;
// measuring gives a view the size its specs allow, and nothing is drawn. No layout is read, so a view
// looked up by id that is not there yet is made then (see View.FindViewById). The global-layout
// listeners of a window run when the activity host lays it out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    [Register ("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        ViewTreeObserver observer;
        IOnClickListener clickListener;
        IOnTouchListener touchListener;

        public View (Context context) { Context = context; }
        public View (Context context, IAttributeSet attrs) : this (context) { }
        public View (Context context, IAttributeSet attrs, int defStyleAttr) : this (context) { }
        public View (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this (context) { }
        protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public Context Context { get; }
        public Resources Resources => Context?.Resources ?? Resources.Default;
        public virtual int Id { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public IViewParent Parent { get; internal set; }
        public View RootView => Parent is View parent ? parent.RootView : this;
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        public ColorStateList BackgroundTintList { get; set; }
        public string ContentDescription { get; set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int PaddingStart => PaddingLeft;
        public int PaddingEnd => PaddingRight;
        public float X { get; set; }
        public float Y { get; set; }
        public bool IsFocused { get; private set; }
        public bool HasFocus => IsFocused;
        /// <summary>
        /// This is always null here, unlike Android, which gives the window's token once the view
        /// is attached.
        /// </summary>
        public IBinder WindowToken => null;

        /// <summary>The window's observer once the view is in one (its root's), else the view's own,
        /// whose listeners move to the root's when the view is added to a parent.</summary>
        public ViewTreeObserver ViewTreeObserver => Parent is View parent ? parent.RootView.ViewTreeObserver : observer ??= new ViewTreeObserver ();

        internal void MergeObserverInto (View root)
        {
            observer?.MoveTo (root.ViewTreeObserver);
            observer = null;
        }

        public event EventHandler Click;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetOnClickListener (IOnClickListener l) => clickListener = l;
        public void SetOnTouchListener (IOnTouchListener l) => touchListener = l;

        public bool PerformClick ()
        {
            clickListener?.OnClick (this);
            Click?.Invoke (this, EventArgs.Empty);
            return clickListener != null || Click != null;
        }

        /// <summary>
        /// Only the touch listener sees the event here, unlike Android, which falls back to the
        /// view's own touch handling and, in a view group, passes the event down to its children.
        /// </summary>
        public virtual bool DispatchTouchEvent (MotionEvent e) => touchListener?.OnTouch (this, e) ?? false;

        /// <summary>
        /// This stub always gives focus and always returns true, and no other view loses focus,
        /// unlike Android, which refuses views that can't take focus and moves focus off the view
        /// that held it.
        /// </summary>
        public bool RequestFocus ()
        {
            SetFocused (true);
            return true;
        }

        public void ClearFocus () => SetFocused (false);

        void SetFocused (bool focused)
        {
            if (IsFocused == focused)
                return;
            IsFocused = focused;
            FocusChange?.Invoke (this, new FocusChangeEventArgs (focused));
        }

        public bool Post (Action action)
        {
            Looper.MainLooper.Post (action);
            return true;
        }

        public bool PostDelayed (Action action, long delayMillis)
        {
            Looper.MainLooper.PostDelayed (action, delayMillis);
            return true;
        }

        public void Measure (int widthMeasureSpec, int heightMeasureSpec) => OnMeasure (widthMeasureSpec, heightMeasureSpec);
        public void Layout (int l, int t, int r, int b)
        {
            bool changed = l != Left || t != Top || r != Right || b != Bottom;
            int oldWidth = Width, oldHeight = Height;
            (Left, Top, Right, Bottom) = (l, t, r, b);
            if (Width != oldWidth || Height != oldHeight)
                OnSizeChanged (Width, Height, oldWidth, oldHeight);
            OnLayout (changed, l, t, r, b);
        }

        protected void SetMeasuredDimension (int measuredWidth, int measuredHeight) => (MeasuredWidth, MeasuredHeight) = (measuredWidth, measuredHeight);
        /// <summary>
        /// This stub always takes the size bits of each spec, whatever its mode, unlike Android's
        /// default, which uses the suggested minimum size when the mode is Unspecified.
        /// </summary>
        protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
            => SetMeasuredDimension (MeasureSpec.GetSize (widthMeasureSpec), MeasureSpec.GetSize (heightMeasureSpec));
        protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnDraw (Canvas canvas) { }
        protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) { }
        protected virtual void OnAttachedToWindow () { }
        protected virtual void OnDetachedFromWindow () { }
        protected virtual IParcelable OnSaveInstanceState () => null;
        protected virtual void OnRestoreInstanceState (IParcelable state) { }

        /// <summary>
        /// Neither call does anything in this stub, unlike Android, which schedules a new layout
        /// pass or a redraw.
        /// </summary>
        public void RequestLayout () { }
        public void Invalidate () { }
        /// <summary>
        /// The animation is dropped in this stub, unlike Android, which runs it on the view.
        /// </summary>
        public void StartAnimation (Android.Views.Animations.Animation animation) { }
        public void SetX (float x) => X = x;
        public void SetY (float y) => Y = y;
        public void SetBackgroundColor (Color color) => Background = new ColorDrawable (color);
        /// <summary>
        /// The resource id is ignored and the background is left as it was, unlike Android, which
        /// loads the resource as the new background.
        /// </summary>
        public void SetBackgroundResource (int resid) { }

        public void SetPadding (int left, int top, int right, int bottom)
            => (PaddingLeft, PaddingTop, PaddingRight, PaddingBottom) = (left, top, right, bottom);

        /// <summary>Nothing is on screen here, so no part of a view is visible.</summary>
        public bool GetGlobalVisibleRect (Rect r) => false;

        public View FindViewById (int id) => FindViewById<View> (id);

        /// <summary>
        /// The view with the id in this view's tree. No layout is read here, so the view a layout would
        /// hold is made on first lookup, as the stand-in for inflating it: an instance of the asked type
        /// (a FrameLayout for View or an abstract type) given the id and added to this view group, or in place of
        /// a view of another type found under the id. Null only when no such view can be made.
        /// </summary>
        public T FindViewById<T> (int id) where T : View
        {
            var found = FindViewTraversal (id);
            if (found is T view)
                return view;
            var made = Make<T> (Context);
            if (made == null)
                return null;
            made.Id = id;
            var parent = found?.Parent as ViewGroup ?? this as ViewGroup;
            if (found != null)
                parent?.RemoveView (found);
            parent?.AddView (made);
            return made;
        }

        internal virtual View FindViewTraversal (int id) => Id == id ? this : null;

        static T Make<T> (Context context) where T : View
        {
            var type = typeof (T).IsAbstract || typeof (T) == typeof (View) ? typeof (Android.Widget.FrameLayout) : typeof (T);
            if (!typeof (T).IsAssignableFrom (type))
                return null;
            var ctor = type.GetConstructor (new [] { typeof (Context) });
            var attrsCtor = type.GetConstructor (new [] { typeof (Context), typeof (IAttributeSet) });
            try {
                return (T) (ctor?.Invoke (new object [] { context }) ?? attrsCtor?.Invoke (new object [] { context, null }));
            } catch (TargetInvocationException) {
                return null;
            }
        }

        public static View Inflate (Context context, int resource, ViewGroup root) => LayoutInflater.From (context).Inflate (resource, root);

        public static class MeasureSpec
        {
            const int ModeMask = unchecked ((int) 0xC0000000);
            public static int MakeMeasureSpec (int size, [GeneratedEnum] MeasureSpecMode mode) => (size & ~ModeMask) | ((int) mode & ModeMask);
            public static int GetSize (int measureSpec) => measureSpec & ~ModeMask;
            public static MeasureSpecMode GetMode (int measureSpec) => (MeasureSpecMode) (measureSpec & ModeMask);
        }

        [Register ("android/view/View$OnClickListener", "", "Android.Views.View/IOnClickListenerInvoker")]
        public interface IOnClickListener : IJavaObject
        {
            void OnClick (View v);
        }

        [Register ("android/view/View$OnTouchListener", "", "Android.Views.View/IOnTouchListenerInvoker")]
        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch (View v, MotionEvent e);
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs (bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }
    }

    [Register ("android/view/ViewParent", "", "Android.Views.IViewParentInvoker")]
    public interface IViewParent : IJavaObject { }

    [Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View> ();

        protected ViewGroup (Context context) : base (context) { }
        protected ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
        protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public int ChildCount => children.Count;
        public bool ClipToPadding { get; set; } = true;

        public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
        public void SetClipToPadding (bool clipToPadding) => ClipToPadding = clipToPadding;

        public virtual void AddView (View child) => AddView (child, -1);

        /// <summary>
        /// A child that already has a parent is quietly moved here, unlike Android, which throws
        /// IllegalStateException until the child is removed from its old parent.
        /// </summary>
        public virtual void AddView (View child, int index)
        {
            (child.Parent as ViewGroup)?.RemoveView (child);
            children.Insert (index < 0 || index > children.Count ? children.Count : index, child);
            child.Parent = this;
            child.MergeObserverInto (RootView);
        }

        public virtual void AddView (View child, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView (child);
        }

        public virtual void RemoveView (View view)
        {
            if (children.Remove (view))
                view.Parent = null;
        }

        public virtual void RemoveAllViews ()
        {
            foreach (var child in children)
                child.Parent = null;
            children.Clear ();
        }

        /// <summary>Measures the children with the group's own specs, then the group.</summary>
        protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
        {
            foreach (var child in children.ToArray ())
                child.Measure (widthMeasureSpec, heightMeasureSpec);
            base.OnMeasure (widthMeasureSpec, heightMeasureSpec);
        }

        internal override View FindViewTraversal (int id)
            => Id == id ? this : children.ToArray ().Select (c => c.FindViewTraversal (id)).FirstOrDefault (v => v != null);

        [Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, WrapContent = -2;
            public LayoutParams (int width, int height) { Width = width; Height = height; }
            public LayoutParams (LayoutParams source) : this (source.Width, source.Height) { }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        [Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams (int width, int height) : base (width, height) { }
            public MarginLayoutParams (LayoutParams source) : base (source) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins (int left, int top, int right, int bottom)
                => (LeftMargin, TopMargin, RightMargin, BottomMargin) = (left, top, right, bottom);
        }
    }

    /// <summary>Global-layout listeners, run by DispatchOnGlobalLayout (the activity host calls it after
    /// an activity resumes and after its fragments change).</summary>
    [Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener> ();

        internal ViewTreeObserver () { }

        /// <summary>
        /// This is always true here, unlike Android, where an observer is no longer alive once it
        /// has been merged into another one.
        /// </summary>
        public bool IsAlive => true;

        public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener)
        {
            lock (globalLayoutListeners)
                globalLayoutListeners.Add (listener);
        }

        public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener victim)
        {
            lock (globalLayoutListeners)
                globalLayoutListeners.Remove (victim);
        }

        public void DispatchOnGlobalLayout ()
        {
            IOnGlobalLayoutListener [] listeners;
            lock (globalLayoutListeners)
                listeners = globalLayoutListeners.ToArray ();
            foreach (var listener in listeners)
                listener.OnGlobalLayout ();
        }

        internal void MoveTo (ViewTreeObserver other)
        {
            if (other == this)
                return;
            lock (globalLayoutListeners) {
                globalLayoutListeners.ForEach (other.AddOnGlobalLayoutListener);
                globalLayoutListeners.Clear ();
            }
        }

        [Register ("android/view/ViewTreeObserver$OnGlobalLayoutListener", "", "Android.Views.ViewTreeObserver/IOnGlobalLayoutListenerInvoker")]
        public interface IOnGlobalLayoutListener : IJavaObject
        {
            void OnGlobalLayout ();
        }
    }

    /// <summary>No layout is read here: a FrameLayout stands in for the root of the layout asked for
    /// (the views in it are made as they are looked up).</summary>
    [Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public class LayoutInflater : Java.Lang.Object
    {
        protected LayoutInflater (Context context) { Context = context; }

        public Context Context { get; }

        /// <summary>
        /// A new inflater is made on each call here, unlike Android, which takes the inflater from
        /// the context's system services.
        /// </summary>
        public static LayoutInflater From (Context context) => new LayoutInflater (context);

        public virtual LayoutInflater CloneInContext (Context newContext) => new LayoutInflater (newContext);

        public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);

        public virtual View Inflate (int resource, ViewGroup root, bool attachToRoot)
        {
            var view = new Android.Widget.FrameLayout (Context ?? root?.Context);
            if (!attachToRoot || root == null)
                return view;
            root.AddView (view);
            return root;
        }
    }

    [Register ("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper () { }
        public ContextThemeWrapper (Context @base, int themeResId) : base (@base) { }
        protected ContextThemeWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("android/view/MenuItem", "", "Android.Views.IMenuItemInvoker")]
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        bool IsChecked { get; }
        IMenuItem SetChecked (bool @checked);
    }

    [Register ("android/view/Menu", "", "Android.Views.IMenuInvoker")]
    public interface IMenu : IJavaObject
    {
        IMenuItem FindItem (int id);
        IMenuItem GetItem (int index);
        int Size ();
    }

    /// <summary>A menu's items (none are read from menu resources here).</summary>
    sealed class Menu : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> items = new List<IMenuItem> ();
        public IMenuItem FindItem (int id) => items.FirstOrDefault (i => i.ItemId == id);
        public IMenuItem GetItem (int index) => items [index];
        public int Size () => items.Count;
    }

    [Register ("android/view/MenuInflater", DoNotGenerateAcw = true)]
    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater (Context context) { }

        /// <summary>No menu resource is read here, so the menu gets no items.</summary>
        public virtual void Inflate (int menuRes, IMenu menu) { }
    }

    [Register ("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        internal Window (Context context)
        {
            Context = context;
            Content = new Android.Widget.FrameLayout (context) { Id = Android.Resource.Id.Content };
            var decor = new Android.Widget.FrameLayout (context);
            decor.AddView (Content);
            DecorView = decor;
        }

        internal ViewGroup Content { get; }
        public Context Context { get; }
        public View DecorView { get; }
        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams ();
        public IWindowManager WindowManager { get; } = new WindowManager ();
        public Color StatusBarColor { get; private set; }
        public SoftInput SoftInputMode { get; private set; }

        public void AddFlags (WindowManagerFlags flags) => Attributes.Flags |= flags;
        public void ClearFlags (WindowManagerFlags flags) => Attributes.Flags &= ~flags;
        public void SetStatusBarColor (Color color) => StatusBarColor = color;
        public void SetSoftInputMode (SoftInput mode) => SoftInputMode = mode;
    }

    [Register ("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams () : base (MatchParent, MatchParent) { }
        public WindowManagerFlags Flags { get; set; }
    }

    [Register ("android/view/WindowManager", "", "Android.Views.IWindowManagerInvoker")]
    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display ();
    }

    /// <summary>The device's screen, as DisplayMetrics.Device() describes it.</summary>
    [Register ("android/view/Display", DoNotGenerateAcw = true)]
    public sealed class Display : Java.Lang.Object
    {
        internal Display () { }
        public int Width => DisplayMetrics.Device ().WidthPixels;
        public int Height => DisplayMetrics.Device ().HeightPixels;

        public void GetMetrics (DisplayMetrics outMetrics)
        {
            var device = DisplayMetrics.Device ();
            outMetrics.Density = device.Density;
            outMetrics.DensityDpi = device.DensityDpi;
            outMetrics.ScaledDensity = device.ScaledDensity;
            outMetrics.WidthPixels = device.WidthPixels;
            outMetrics.HeightPixels = device.HeightPixels;
        }
    }

    [Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;

        MotionEvent (MotionEventActions action, float x, float y)
        {
            Action = action;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The down time, event time and meta state are dropped in this stub, unlike Android, whose
        /// event keeps them.
        /// </summary>
        public static MotionEvent Obtain (long downTime, long eventTime, [GeneratedEnum] MotionEventActions action, float x, float y, int metaState)
            => new MotionEvent (action, x, y);

        public MotionEventActions Action { get; }
        /// <summary>
        /// The raw coordinates here are the same as GetX and GetY, unlike Android, where the raw
        /// ones are screen coordinates and the others are relative to the view.
        /// </summary>
        public float RawX => x;
        public float RawY => y;
        public float GetX () => x;
        public float GetY () => y;
    }

    [Register ("android/view/KeyEvent", DoNotGenerateAcw = true)]
    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent () { }
    }

    /// <summary>No touches happen here, so no gesture is recognised.</summary>
    [Register ("android/view/GestureDetector", DoNotGenerateAcw = true)]
    public class GestureDetector : Java.Lang.Object
    {
        /// <summary>
        /// The listener is never called in this stub, unlike Android, which reports taps, scrolls
        /// and flings to it.
        /// </summary>
        public GestureDetector (Context context, IOnGestureListener listener) { }

        public virtual bool OnTouchEvent (MotionEvent ev) => false;

        [Register ("android/view/GestureDetector$OnGestureListener", "", "Android.Views.GestureDetector/IOnGestureListenerInvoker")]
        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown (MotionEvent e);
            bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress (MotionEvent e);
            bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress (MotionEvent e);
            bool OnSingleTapUp (MotionEvent e);
        }
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = int.MinValue,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x00000080,
        Fullscreen = 0x00000400,
        Secure = 0x00002000,
        TranslucentStatus = 0x04000000,
        DrawsSystemBarBackgrounds = int.MinValue,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
        Start = 8388611,
        End = 8388613,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        AdjustResize = 0x10,
        AdjustPan = 0x20,
        AdjustNothing = 0x30,
    }
}

namespace Android.Views.Animations
{
    [Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
    public abstract class Animation : Java.Lang.Object
    {
        protected Animation () { }
        /// <summary>
        /// Duration is only stored here, unlike Android, where it also sets how long the animation
        /// runs.
        /// </summary>
        public virtual long Duration { get; set; }
        public virtual bool WillChangeBounds () => false;
        protected virtual void ApplyTransformation (float interpolatedTime, Transformation t) { }
    }

    [Register ("android/view/animation/Transformation", DoNotGenerateAcw = true)]
    public class Transformation : Java.Lang.Object
    {
        public Transformation () { }
    }

    [Register ("android/view/animation/Interpolator", "", "Android.Views.Animations.IInterpolatorInvoker")]
    public interface IInterpolator : Android.Animation.ITimeInterpolator { }

    [Register ("android/view/animation/DecelerateInterpolator", DoNotGenerateAcw = true)]
    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public DecelerateInterpolator () { }
        public float GetInterpolation (float input) => 1f - (1f - input) * (1f - input);
    }
}

namespace Android.Views.InputMethods
{
    /// <summary>No soft keyboard here: asking to show or hide it changes nothing.</summary>
    [Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager () { }
        public bool HideSoftInputFromWindow (IBinder windowToken, [GeneratedEnum] HideSoftInputFlags flags) => false;
        public bool ShowSoftInput (View view, [GeneratedEnum] ShowFlags flags) => false;
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }
}
