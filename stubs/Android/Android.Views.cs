// Stand-in for Mono.Android (not served here): Android.Views types the bindings name. Plain: views never render here.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    [Register ("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        public View (Context context) { Context = context; }
        protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public Context Context { get; }
    }

    [Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract class ViewGroup : View
    {
        protected ViewGroup (Context context) : base (context) { }
        protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}

namespace Android.Views.InputMethods
{
    [Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager () { }
    }
}
