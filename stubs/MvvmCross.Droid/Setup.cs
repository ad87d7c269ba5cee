// Stand-in for MvvmCross 5's Android parts (not served here): the Android setup on MvxSetup's sequence, and the singleton that finds and runs the app's Setup.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Droid.Platform
{
    // Adds to MvxSetup's sequence (see there):
    //   platform services: this setup as IMvxAndroidGlobals, the lifetime monitor (CreateLifetimeMonitor)
    //                      as activity lifetime listener and current top activity, the view-model cache;
    //   views container:   CreateViewsContainer, filled with the views of the Setup's assembly
    //                      (activities and fragments, by the view model their type names);
    //   presenter:         CreateViewPresenter, registered as IMvxViewPresenter and IMvxAndroidViewPresenter;
    //   last chance:       the target-binding registry, filled by FillTargetFactories.
    public abstract class MvxAndroidSetup : MvxSetup, IMvxAndroidGlobals
    {
        protected MvxAndroidSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; }

        protected override void InitializePlatformServices()
        {
            Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
            var lifetimeMonitor = CreateLifetimeMonitor();
            Mvx.RegisterSingleton<IMvxAndroidActivityLifetimeListener>(lifetimeMonitor);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(lifetimeMonitor);
            Mvx.RegisterSingleton<IMvxMultipleViewModelCache>(new MvxMultipleViewModelCache());
        }

        protected virtual MvxAndroidLifetimeMonitor CreateLifetimeMonitor() => new MvxAndroidLifetimeMonitor();

        protected virtual IMvxAndroidViewsContainer CreateViewsContainer(Context applicationContext) => new MvxAndroidViewsContainer(applicationContext);

        protected virtual Assembly[] GetViewAssemblies() => new[] { GetType().Assembly };

        protected override void InitializeViewsContainer()
        {
            var container = CreateViewsContainer(ApplicationContext);
            Mvx.RegisterSingleton<IMvxAndroidViewsContainer>(container);
            Mvx.RegisterSingleton<IMvxViewsContainer>(container);
            var typeFinder = Mvx.Resolve<IMvxViewModelTypeFinder>();
            foreach (var viewType in GetViewAssemblies().SelectMany(a => a.CreatableTypes().Inherits<IMvxAndroidView>()))
            {
                var viewModelType = typeFinder.FindTypeOrNull(viewType);
                if (viewModelType != null)
                    container.Add(viewType, viewModelType);
            }
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter();

        protected override void InitializeViewDispatcher()
        {
            base.InitializeViewDispatcher();
            if (Mvx.TryResolve(out IMvxViewPresenter presenter) && presenter is IMvxAndroidViewPresenter androidPresenter)
                Mvx.RegisterSingleton(androidPresenter);
        }

        protected override void InitializeLastChance()
        {
            var registry = new MvxTargetBindingFactoryRegistry();
            Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
            FillTargetFactories(registry);
            base.InitializeLastChance();
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }
    }

    // One per process. The app's Setup is the non-abstract MvxAndroidSetup subclass of the loaded
    // assemblies (the one named Setup if there are several), built with the application context.
    public class MvxAndroidSetupSingleton : MvxSingleton
    {
        private static readonly object Gate = new object();
        private static MvxAndroidSetupSingleton _instance;

        private readonly MvxAndroidSetup _setup;
        private bool _initialized;

        static MvxAndroidSetupSingleton()
        {
            RegisterClearer(() => _instance = null);
        }

        private MvxAndroidSetupSingleton(MvxAndroidSetup setup)
        {
            _setup = setup;
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (Gate)
                return _instance ?? (_instance = new MvxAndroidSetupSingleton(CreateSetup(applicationContext)));
        }

        // Runs the setup once; a setup that failed is run again on the next call.
        public void EnsureInitialized()
        {
            lock (Gate)
            {
                if (_initialized)
                    return;
                _setup.Initialize();
                _initialized = true;
            }
        }

        public void InitializeFromSplashScreen(IMvxAndroidSplashScreenActivity splashScreen)
        {
            EnsureInitialized();
            splashScreen.InitializationComplete();
        }

        private static MvxAndroidSetup CreateSetup(Context applicationContext)
        {
            var candidates = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a => a.CreatableTypes().Inherits<MvxAndroidSetup>())
                .ToList();
            if (candidates.Count > 1)
                candidates = candidates.Where(t => t.Name == "Setup").ToList();
            if (candidates.Count != 1)
                throw new MvxException("Expected one MvxAndroidSetup subclass named Setup in the loaded assemblies, found "
                    + candidates.Count);
            return (MvxAndroidSetup)Activator.CreateInstance(candidates[0], applicationContext);
        }
    }
}
