/*
 * Sets up the MvvmCross Android bootstrap with a view presenter that knows about fragment hosts, a
 * lifetime monitor that also serves as the application state monitor, and a single-view-model
 * cache. Each is registered as an IoC singleton, so later resolves return the same instance.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.SourceSteps;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;

namespace QuasaDex.Core.Droid
{
    public abstract class NMAndroidSetup : MvxAndroidSetup
    {
        #region Lifecycle

        protected NMAndroidSetup(Context applicationContext) : base(applicationContext)
        {
        }

        #endregion

        #region Overrides

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // The presenter is registered lazily and then resolved, so the presenter handed to
            // MvvmCross is the same instance that activities later resolve to register themselves
            // as hosts.
            MvvmCross.Platform.Mvx.LazyConstructAndRegisterSingleton<INMSupportFragmentHostsSupportingPresenter, NMSupportFragmentHostsSupportingPresenter>();

            return MvvmCross.Platform.Mvx.Resolve<INMSupportFragmentHostsSupportingPresenter>();
        }

        protected override MvxAndroidLifetimeMonitor CreateLifetimeMonitor()
        {
            var lifetimeMonitor = new NMAndroidLifetimeMonitor();
            // One object fills two roles: MvvmCross uses it as its lifetime monitor, and other
            // code resolves it as INMAndroidApplicationStateMonitor.
            MvvmCross.Platform.Mvx.RegisterSingleton<INMAndroidApplicationStateMonitor>(lifetimeMonitor);
            return lifetimeMonitor;
        }

        protected override void InitializePlatformServices()
        {
            base.InitializePlatformServices();

            var service = new NMSingleViewModelCache();
            MvvmCross.Platform.Mvx.RegisterSingleton<IMvxSingleViewModelCache>(service);
        }

        #endregion
    }
}
