/*
 * Adds a strongly typed ViewModel to an MvvmCross AppCompat activity base class, so subclasses
 * read their view model as TViewModel without casting. Both constructors simply forward to the
 * base class.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Shared.Attributes;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using QuasaDex.Core.Droid.Fragging.Attributes;
using QuasaDex.Core.Core.Global;
using AndroidX.DrawerLayout.Widget;
using static Android.App.ActionBar;

using QuasaDex.Core.Core.Global.Events;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using QuasaDex.Core.Core;
using Android.Views.InputMethods;
using AndroidX.Core.View;
using MvvmCross.Platform.Droid.Platform;
using AndroidX.ViewPager.Widget;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Views;

namespace QuasaDex.Core.Droid
{
    public abstract class NMMvxAppCompatActivity<TViewModel> : MvxAppCompatActivity, IMvxAndroidView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        protected NMMvxAppCompatActivity(IntPtr ptr, JniHandleOwnership ownership) : base(ptr, ownership)
        {
        }

        protected NMMvxAppCompatActivity() : base()
        {
        }

        public new TViewModel ViewModel {
            // The explicit cast throws InvalidCastException if base.ViewModel holds a different
            // type; null passes through as null.
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
