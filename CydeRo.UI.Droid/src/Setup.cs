/*
 * MvvmCross setup for the Android app. It creates the core App, registers Android implementations
 * of core service interfaces, adds custom binding targets, and supplies the views container, the
 * presenter and the debug trace. The base class calls these overrides itself.
 * InitializePlatformServices fills the container before InitializeLastChance, which adds the
 * image-downloading service. RegisterType returns a new instance on each Resolve, while
 * LazyConstructAndRegisterSingleton builds one instance on first Resolve and shares it from then
 * on.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using QuasaDex.Core.Droid;
using QuasaDex.LazyLoading.Core;
using QuasaDex.Resources.Droid;

namespace CydeRo.UI.Droid
{
    public class Setup : NMAndroidSetup
    {
        public Setup(Context applicationContext) : base(applicationContext)
        {
        }

        protected override IMvxApplication CreateApp() => new Core.App();

        /// <summary>
        /// Adds nothing beyond the base initialization.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void InitializePlatformServices()
        {
            base.InitializePlatformServices();

            // A new encryption service is created on every Resolve, so callers do not share any
            // state held in it.
            Mvx.RegisterType<Core.INMAesEncryptionService, CydeRo.Shared.NMAesEncryptionService>();
            Mvx.LazyConstructAndRegisterSingleton<INMAndroidApplicationService, NMAndroidApplicationService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.INMAccelerometerService, NMAccelerometerService>();
            Mvx.RegisterType<Core.IShareService, ShareService>();
            Mvx.RegisterType<INMAttributedStringConfigurationService, AttributedStringConfigurationService>();
            Mvx.RegisterType<Core.IViewItemHeightCalculatorService, ViewItemHeightCalculationService>();
            Mvx.RegisterType<Core.IStringWidthCalculatorService, StringWidthCalculatorService>();
            Mvx.RegisterType<Core.IAssetFileStreamService, AssetFileStreamService>();
            Mvx.RegisterType<Core.IMailService, MailService>();
            Mvx.RegisterType<Core.IRateAppService, RateAppService>();
            // CydeRoApplication reads the Marketing Cloud settings from this service during
            // startup, so it must be resolvable by that point.
            Mvx.LazyConstructAndRegisterSingleton<Core.IConfigurationService, ConfigurationService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.INMJwtTokenService, CydeRo.Shared.NMJwtTokenService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.ITealiumTrackingService, TealiumTrackingService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.ITextToSpeechService, TextToSpeechService>();
            // CydeRoApplication.Ready stores the SDK on the instance-service singleton registered
            // below. It must stay a singleton, or other consumers would never see the SDK.
            Mvx.LazyConstructAndRegisterSingleton<Core.IDeviceAutoLockService, DeviceAutoLockService>();
            // CydeRoApplication.Ready stores the SDK on this singleton, so it must stay a
            // singleton or other consumers never see the SDK.
            Mvx.LazyConstructAndRegisterSingleton<IMarketingCloudSdkInstanceService, MarketingCloudSdkInstanceService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.IPushNotificationService, PushNotificationService>();
            // CydeRoApplication.Ready resolves this service three times in a row. Because it is a
            // singleton, all three calls reach the same instance.
            Mvx.LazyConstructAndRegisterSingleton<Core.IPushNotificationTagsService, PushNotificationTagsService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.IAppStoreService, AppStoreService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.INativeDeepLinkService, NativeDeepLinkService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.IUrlHelperService, UrlHelperService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.IExternalStorageFilePathProvider, ExternalStorageFilePathProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IAndroidLanguageService, AndroidLanguageService>();
            Mvx.LazyConstructAndRegisterSingleton<Core.ICredentialsService, CredentialService>();
        }

        protected override void InitializeLastChance()
        {
            base.InitializeLastChance();

            // Registered at the last-chance stage, which runs after the platform services above
            // have been registered.
            Mvx.LazyConstructAndRegisterSingleton<INMImageDownloadingService, Core.BBImageDownloadingService>();
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);

            // Each factory maps a binding target name used in layouts, such as "Background", to a
            // custom binding for views of the given type. The names must match the target names
            // that the layouts use.
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("Background", view => new BackgroundColorBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("BackgroundId", view => new BackgroundIdBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("TextColorId", view => new TextColorIdBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("DrawableLeft", view => new DrawableLeftBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("GravityFlags", view => new TextGravityFlagsBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<EditText>("ReturnAction", view => new NMEditTextCommandBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("WhatsNewBackground", view => new WhatsNewBackgroundBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("ImageViewTintBinding", view => new ImageViewTintBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("ViewBackgroundColorBinding", view => new ViewBackgroundColorBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("TextColorNameBinding", view => new TextColorNameBinding(view)));
        }

        protected override IMvxAndroidViewsContainer CreateViewsContainer(Context applicationContext) => new BBViewsContainer(applicationContext);

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // Registered as a singleton before it is returned, so anything that later resolves
            // INMSupportFragmentHostsSupportingPresenter gets the same instance MvvmCross uses.
            Mvx.LazyConstructAndRegisterSingleton<INMSupportFragmentHostsSupportingPresenter, BBViewPresenter>();
            return Mvx.Resolve<INMSupportFragmentHostsSupportingPresenter>();
        }

        /// <summary>
        /// The trace instance MvvmCross uses for debug output is a NoLogOutputTrace.
        /// </summary>
        protected override IMvxTrace CreateDebugTrace() => new Core.NoLogOutputTrace();
    }
}
