/*
 * Fetches one screen with its item lists from the backend by oid, language and token; cancellation
 * is optional.
 */
using System.Threading;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IScreenBackendService
    {
        Task<ScreenWithItemLists> GetScreen(string oid, string languageCode, string authenticationToken, CancellationToken cancellationToken = default(CancellationToken));
    }
}
