/*
 * Receives universal links that could not be processed and handles them asynchronously.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface INativeDeepLinkService
    {
        Task HandleUnprocessableUniversalLink(NMDeepLink universalLink);
    }
}
