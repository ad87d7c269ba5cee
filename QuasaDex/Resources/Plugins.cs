using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Resources.Core.I18n;

namespace QuasaDex.Resources
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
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
