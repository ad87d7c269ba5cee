/*
 * Declares the Misc plugin's loader; NMPluginLoader, given this class as type argument, supplies
 * all behaviour.
 */
namespace QuasaDex.Misc
{
    public class PluginLoader : QuasaDex.Core.Core.NMPluginLoader<PluginLoader>
    {
    }
}
