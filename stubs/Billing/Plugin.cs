// Stand-in for the RevenueCat billing service: the platform adaptation of QuasaDex.RevenueCat,
// as the billing SDK would ship it.
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.RevenueCat.Core;

namespace QuasaDex.RevenueCat.Droid
{
    public class Plugin : IMvxPlugin
    {
        /// <summary>
        /// Registers the stand-in only where nothing else has registered a purchases service.
        /// </summary>
        public void Load()
        {
            if (!Mvx.CanResolve<INMRCPurchasesService>())
            {
                Mvx.LazyConstructAndRegisterSingleton<INMRCPurchasesService, NMRCPurchasesService>();
            }
        }
    }
}
