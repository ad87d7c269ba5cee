/*
 * One-shot global-layout listener. On a callback where its view is still reachable and the view's
 * tree observer is alive, it unregisters itself and then runs the action once. It holds the view
 * only through a weak reference, so the listener does not keep the view alive.
 */
using System;

using Android.Views;

using Java.Lang;

namespace CydeRo.UI.Droid
{
    public class GlobalLayoutAutoRemovableListener :
        Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        private readonly WeakReference<View> _weakReferenceView;
        private readonly Action _action;

        public GlobalLayoutAutoRemovableListener(View view, Action action)
        {
            this._weakReferenceView = new WeakReference<View>(view);
            this._action = action;
        }

        public void OnGlobalLayout()
        {
            View view = null;
            if (_weakReferenceView != null && _weakReferenceView.TryGetTarget(out view) && view.ViewTreeObserver.IsAlive)
            {
                // Removing before invoking stops a layout caused by the action from calling back
                // into this listener.
                view.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
                _action?.Invoke();
            }
        }
    }
}
