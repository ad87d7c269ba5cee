/*
 * A single synchronous entry point for rating the app.
 */
namespace CydeRo.Core
{
    public interface IRateAppService
    {
        void RateApp();
    }
}
