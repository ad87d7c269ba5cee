using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Resources.Core.I18n;

namespace QuasaDex.Resources
{
    /// <summary>
    /// Resolved by MvvmCross's plugin manager, which loads the platform adaptation registered for
    /// this loader.
    /// </summary>
    public class PluginLoader
        : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance
            = new PluginLoader();

        /// <summary>
        /// Needs an IMvxPluginManager already registered with Mvx, or Resolve fails.
        /// </summary>
        public void EnsureLoaded()
        {
            var manager = Mvx.Resolve<IMvxPluginManager>();
            manager.EnsurePlatformAdaptionLoaded<PluginLoader>();
        }
    }
}

namespace QuasaDex.Resources.Droid
{
    /// <summary>
    /// Registers the strings service, which finds the texts that ship with the app, and the locale
    /// service.
    /// </summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.LazyConstructAndRegisterSingleton<INMStringsService, NMStringsService>();
            Mvx.LazyConstructAndRegisterSingleton<INMLocaleService, NMLocaleService>();
        }
    }
}
