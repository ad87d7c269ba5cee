using System.Threading.Tasks;
using Android.App;
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Core.Core;
using QuasaDex.Core.Droid;
using QuasaDex.Misc.Core.Alerts;
using Xunit;

namespace CydeRo.Tests
{
    // The setup fills the process-wide Mvx container, so no other test that uses it may run alongside.
    [Collection("Mvx")]
    public class AndroidSetupTests
    {
        // The setup runs the bootstrap actions of its own assembly, as it runs those of the app's
        // Bootstrap folder.
        public class MessengerBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
        {
        }

        public class QuasaDexCoreBootstrap : MvxPluginBootstrapAction<QuasaDex.Core.PluginLoader>
        {
        }

        public class QuasaDexMiscBootstrap : MvxPluginBootstrapAction<QuasaDex.Misc.PluginLoader>
        {
        }

        public class StartViewModel : NMViewModel
        {
        }

        public class MinimalApp : NMApp
        {
            protected override IMvxAppStart CreateAppStart() => new MvxAppStart<StartViewModel>();
        }

        public class MinimalSetup : NMAndroidSetup
        {
            public MinimalSetup(Context applicationContext) : base(applicationContext)
            {
            }

            protected override IMvxApplication CreateApp() => new MinimalApp();
        }

        [Fact]
        public async Task SetupLoadsTheFrameworkPluginsAndTheAppStartReachesThePresenter()
        {
            new MinimalSetup(new Application()).Initialize();

            Assert.NotNull(Mvx.Resolve<IMvxMessenger>());
            Assert.NotNull(Mvx.Resolve<INMAlertService>());
            // Core registers for push notifications only when this permission reads Allowed.
            var permissions = Mvx.Resolve<INMPermissionService>();
            Assert.Equal(NMPermissionStatus.Allowed, await permissions.GetPermissionStatus(NMPermission.PushNotifications));

            Mvx.Resolve<IMvxAppStart>().Start();
            var presenter = (MvxAndroidViewPresenter)Mvx.Resolve<INMSupportFragmentHostsSupportingPresenter>();
            Assert.IsType<StartViewModel>(presenter.CurrentViewModel);
        }
    }
}
