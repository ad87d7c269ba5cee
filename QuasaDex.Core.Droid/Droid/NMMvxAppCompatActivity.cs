using System;
using Android.Runtime;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Views;

namespace QuasaDex.Core.Droid
{
    /// <summary>
    /// Untyped base activity of the framework's activities.
    /// </summary>
    public abstract class NMMvxAppCompatActivity : MvxAppCompatActivity
    {
        protected NMMvxAppCompatActivity()
        {
        }

        /// <summary>
        /// Used by Xamarin when wrapping an existing Java instance.
        /// </summary>
        protected NMMvxAppCompatActivity(IntPtr ptr, JniHandleOwnership ownership) : base(ptr, ownership)
        {
        }
    }

    /// <summary>
    /// Registered as the view model cache of views being recreated.
    /// </summary>
    public class NMSingleViewModelCache : IMvxSingleViewModelCache
    {
    }
}
