// Stand-in for the scanner SDK's Java view base class (com.fenlaria.reader.livescanner.ui), which the
// binding copy in 002 names (its Invoker and LifecycleAdapter are there) but does not hold. Plain: an
// AndroidX lifecycle observer, as its generated LifecycleAdapter implies.
using System;
using Android.Runtime;

namespace Com.Fenlaria.Reader.Livescanner.UI
{
    [Register ("com/fenlaria/reader/livescanner/ui/ShortcutSearchView", DoNotGenerateAcw = true)]
    public abstract class ShortcutSearchView : Java.Lang.Object, AndroidX.Lifecycle.ILifecycleObserver
    {
        protected ShortcutSearchView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
