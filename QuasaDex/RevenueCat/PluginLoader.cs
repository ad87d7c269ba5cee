/*
 * Declares the RevenueCat plugin's loader; NMPluginLoader, given this class as type argument,
 * supplies all behaviour.
 */
namespace QuasaDex.RevenueCat
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
    }
}
