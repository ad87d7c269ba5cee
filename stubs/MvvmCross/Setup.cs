// Stand-in for MvvmCross 5 (not served here): the platform-independent setup sequence that a platform setup builds on.
using System;
using System.Linq;
using System.Reflection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Core.Platform
{
    // Initialize() runs, in this order:
    //   primary:   a fresh IoC container, the trace (CreateDebugTrace), InitializePlatformServices;
    //   secondary: the plugin manager, the bootstrap actions (plugins), the view-model framework
    //              (loader, type finder, navigation serializer), the app (CreateApp, registered as
    //              IMvxApplication, then Initialize), the views container, the view dispatcher and
    //              presenter, InitializeLastChance.
    // A registration made later for the same interface replaces the earlier one.
    public abstract class MvxSetup
    {
        public virtual void Initialize()
        {
            InitializePrimary();
            InitializeSecondary();
        }

        public virtual void InitializePrimary()
        {
            MvxSimpleIoCContainer.Initialize();
            Mvx.RegisterSingleton(CreateDebugTrace());
            InitializePlatformServices();
        }

        public virtual void InitializeSecondary()
        {
            Mvx.RegisterSingleton(CreatePluginManager());
            PerformBootstrapActions();
            InitializeViewModelFramework();
            InitializeApp();
            InitializeViewsContainer();
            InitializeViewDispatcher();
            InitializeLastChance();
            MvxSimpleIoCContainer.Publish();
        }

        protected virtual IMvxTrace CreateDebugTrace() => new MvxDebugTrace();

        protected virtual void InitializePlatformServices()
        {
        }

        protected virtual IMvxPluginManager CreatePluginManager() => new MvxPluginManager();

        protected virtual Assembly[] GetBootstrapOwningAssemblies() => new[] { GetType().Assembly };

        // Every creatable IMvxBootstrapAction of those assemblies, in the order of their full names.
        protected virtual void PerformBootstrapActions()
        {
            var actionTypes = GetBootstrapOwningAssemblies().SelectMany(a => a.CreatableTypes().Inherits<IMvxBootstrapAction>())
                .OrderBy(t => t.FullName, StringComparer.Ordinal);
            foreach (var actionType in actionTypes)
                ((IMvxBootstrapAction)Activator.CreateInstance(actionType)).Run();
        }

        protected virtual void InitializeViewModelFramework()
        {
            Mvx.LazyConstructAndRegisterSingleton<IMvxViewModelLoader, MvxViewModelLoader>();
            Mvx.LazyConstructAndRegisterSingleton<IMvxViewModelTypeFinder, MvxViewModelViewTypeFinder>();
            Mvx.LazyConstructAndRegisterSingleton<IMvxNavigationSerializer, MvxNavigationSerializer>();
        }

        protected abstract IMvxApplication CreateApp();

        protected virtual void InitializeApp()
        {
            var app = CreateApp();
            Mvx.RegisterSingleton(app);
            app.Initialize();
        }

        protected virtual void InitializeViewsContainer()
        {
        }

        protected virtual IMvxViewPresenter CreateViewPresenter() => null;

        // The dispatcher is registered as IMvxViewDispatcher and as IMvxMainThreadDispatcher.
        protected virtual void InitializeViewDispatcher()
        {
            var presenter = CreateViewPresenter();
            if (presenter != null)
                Mvx.RegisterSingleton(presenter);
            var dispatcher = new MvxViewDispatcher(presenter);
            Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
        }

        protected virtual void InitializeLastChance()
        {
        }
    }
}
