using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace QuasaDex.Core.Core
{
    /// <summary>
    /// A framework plugin's loader, resolved by MvvmCross's plugin manager, which loads the
    /// platform adaptation registered for the loader.
    /// </summary>
    public abstract class NMPluginLoader<TLoader> : IMvxPluginLoader
        where TLoader : NMPluginLoader<TLoader>
    {
        /// <summary>
        /// Needs an IMvxPluginManager already registered with Mvx, or Resolve fails.
        /// </summary>
        public void EnsureLoaded()
        {
            var manager = Mvx.Resolve<IMvxPluginManager>();
            manager.EnsurePlatformAdaptionLoaded<TLoader>();
        }
    }
}

namespace QuasaDex.Core
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
    }
}
