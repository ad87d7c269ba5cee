/*
 * Adapter that exposes the injected URL helper under both this project's interface and the shared
 * one, forwarding calls to it. A request to open a URL internally throws
 * PlatformNotSupportedException, and the Android new-task variant opens the URL the same way as
 * OpenUrl.
 */
using System;
using System.Reflection;
using CydeRo.Core;
using QuasaDex.Misc.Core.Url;

namespace CydeRo.UI.Droid
{
    public class UrlHelperService : IUrlHelperService, INMUrlHelperService
    {
        private readonly INMUrlHelperService _urlHelperService;

        public UrlHelperService(INMUrlHelperService urlHelperService)
        {
            _urlHelperService = urlHelperService;
        }

        public bool CanOpenUrl(string url)
        {
            return _urlHelperService.CanOpenUrl(url);
        }

        public void OpenUrl(string url)
        {
            _urlHelperService.OpenUrl(url);
        }

        public void OpenUrl(string url, bool internally)
        {
            if (internally)
            {
                // The exception message is the full name of this class, taken from the current
                // method's declaring type.
                throw new PlatformNotSupportedException(MethodInfo.GetCurrentMethod().DeclaringType.FullName);
            }
            else
            {
                OpenUrl(url);
            }
        }

        public void OpenUrlInNewTaskForAndroid(string url)
        {
            _urlHelperService.OpenUrl(url);
        }
    }
}
