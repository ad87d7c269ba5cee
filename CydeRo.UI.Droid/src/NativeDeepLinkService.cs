using System.Threading.Tasks;
using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// A universal link the app cannot process is handed to the system, which opens it outside the
    /// app.
    /// </summary>
    public class NativeDeepLinkService : INativeDeepLinkService
    {
        private readonly IUrlHelperService _urlHelperService;

        public NativeDeepLinkService(IUrlHelperService urlHelperService)
        {
            _urlHelperService = urlHelperService;
        }

        public Task HandleUnprocessableUniversalLink(NMDeepLink universalLink)
        {
            _urlHelperService.OpenUrl(universalLink.Uri.ToString());
            return Task.CompletedTask;
        }
    }
}
