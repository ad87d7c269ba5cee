/*
 * Starts MvvmCross when Android creates the application object: it gets the setup singleton for
 * this context and runs its initialization.
 */
using System;
using Android.Runtime;

namespace QuasaDex.Core.Droid
{
    public class NMApplication : global::Android.App.Application
    {
        public NMApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            var setup = MvvmCross.Droid.Platform.MvxAndroidSetupSingleton.EnsureSingletonAvailable(this);
            setup.EnsureInitialized();
        }
    }
}
