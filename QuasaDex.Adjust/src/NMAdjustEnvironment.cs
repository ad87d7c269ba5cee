/*
 * Selects the environment in NMAdjustConfig; if unset, it is Sandbox.
 */
namespace QuasaDex.Adjust
{
    public enum NMAdjustEnvironment
    {
        Sandbox = 0,
        Production = 1
    }
}
