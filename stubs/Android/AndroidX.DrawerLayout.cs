// Stand-in for the AndroidX DrawerLayout binding (not served here). Plain: opening and closing the
// drawer keeps its state and raises the opened/closed events; nothing slides.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.DrawerLayout.Widget
{
    [Register ("androidx/drawerlayout/widget/DrawerLayout", DoNotGenerateAcw = true)]
    public class DrawerLayout : ViewGroup
    {
        bool open;

        public DrawerLayout (Context context) : base (context) { }
        public DrawerLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected DrawerLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;
        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;
        /// <summary>
        /// The slide and state-changed events are never raised here.
        /// </summary>
        public event EventHandler<DrawerSlideEventArgs> DrawerSlide;
        public event EventHandler<DrawerStateChangedEventArgs> DrawerStateChanged;

        /// <summary>
        /// One flag serves every gravity; AndroidX checks the drawer that has that gravity.
        /// </summary>
        public bool IsDrawerOpen (int drawerGravity) => open;

        public void OpenDrawer (int gravity)
        {
            if (open)
                return;
            open = true;
            // Raised at once with the layout itself as DrawerView; AndroidX passes the drawer
            // child after it settles.
            DrawerOpened?.Invoke (this, new DrawerOpenedEventArgs (this));
        }

        public void CloseDrawers ()
        {
            if (!open)
                return;
            open = false;
            DrawerClosed?.Invoke (this, new DrawerClosedEventArgs (this));
        }

        public class DrawerClosedEventArgs : EventArgs
        {
            public DrawerClosedEventArgs (View drawerView) { DrawerView = drawerView; }
            public View DrawerView { get; }
        }

        public class DrawerOpenedEventArgs : EventArgs
        {
            public DrawerOpenedEventArgs (View drawerView) { DrawerView = drawerView; }
            public View DrawerView { get; }
        }

        public class DrawerSlideEventArgs : EventArgs
        {
            public DrawerSlideEventArgs (View drawerView, float slideOffset)
            {
                DrawerView = drawerView;
                SlideOffset = slideOffset;
            }
            public View DrawerView { get; }
            public float SlideOffset { get; }
        }

        public class DrawerStateChangedEventArgs : EventArgs
        {
            public DrawerStateChangedEventArgs (int newState) { NewState = newState; }
            public int NewState { get; }
        }
    }
}
