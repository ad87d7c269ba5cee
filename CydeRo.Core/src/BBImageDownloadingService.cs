/*
 * Image downloader that, before each request goes out, rewrites the request URI to carry an extra
 * rez=wd query parameter and then hands the message to the base class's own preparation.
 */
namespace CydeRo.Core
{
    using System;
    using System.Net.Http.Headers;

    using MvvmCross.Plugins.File;

    using QuasaDex.LazyLoading.Core;

    using QuasaDex.Misc.Core.Backup;

    using QuasaDex.Network.Core.BasicAuth;
    using QuasaDex.Network.Core.DataTransferMonitor;
    using QuasaDex.Network.Core.Http;

    public class BBImageDownloadingService : NMImageDownloadingService
    {
        public BBImageDownloadingService(
            IMvxFileStore fileStore,
            INMBackupService backupService,
            INMDataTransferMonitorService dataTransferMonitorService,
            INMHttpClientPool httpClientPool,
            INMBasicAuthService basicAuthService)
            : base(fileStore, backupService, dataTransferMonitorService, httpClientPool, basicAuthService)
        {
        }

        /// <summary>
        /// The suffix is appended with "?" or "&amp;" depending on whether the URI already has a query,
        /// and any fragment is kept after it.
        /// </summary>
        protected override void PrepareHttpRequestMessage(System.Net.Http.HttpRequestMessage httpRequestMessage)
        {
            Uri requestUri = httpRequestMessage.RequestUri;
            string urlString = requestUri.GetLeftPart(UriPartial.Query)
                + (string.IsNullOrEmpty(requestUri.Query) ? "?" : "&") + "rez=wd" + requestUri.Fragment;
            httpRequestMessage.RequestUri = new Uri(urlString);

            // Called after the rewrite so the base preparation sees the updated URI.
            base.PrepareHttpRequestMessage(httpRequestMessage);
        }
    }
}
