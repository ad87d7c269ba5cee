using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugins.File;
using QuasaDex.Data.Core.Caching;
using QuasaDex.Misc.Core.Backup;
using QuasaDex.Network.Core.BasicAuth;
using QuasaDex.Network.Core.DataTransferMonitor;
using QuasaDex.Network.Core.Http;

namespace QuasaDex.LazyLoading.Core
{
    public interface INMImageDownloadingService
    {
        /// <summary>
        /// The path of the image's file in the cache, downloaded first if it is not there yet.
        /// </summary>
        Task<string> GetImageFilePathAsync(Uri imageUri, CancellationToken cancellationToken = default(CancellationToken));
    }

    /// <summary>
    /// Downloads images with the pool's HttpClient and keeps them in the file cache folder, under
    /// a name taken from the image's address.
    /// </summary>
    public class NMImageDownloadingService : INMImageDownloadingService
    {
        private const string HttpClientKey = "NMImageDownloadingService";

        private readonly IMvxFileStore _fileStore;
        private readonly INMBackupService _backupService;
        private readonly INMDataTransferMonitorService _dataTransferMonitorService;
        private readonly INMHttpClientPool _httpClientPool;
        private readonly INMBasicAuthService _basicAuthService;

        public NMImageDownloadingService(
            IMvxFileStore fileStore,
            INMBackupService backupService,
            INMDataTransferMonitorService dataTransferMonitorService,
            INMHttpClientPool httpClientPool,
            INMBasicAuthService basicAuthService)
        {
            _fileStore = fileStore;
            _backupService = backupService;
            _dataTransferMonitorService = dataTransferMonitorService;
            _httpClientPool = httpClientPool;
            _basicAuthService = basicAuthService;
        }

        public async Task<string> GetImageFilePathAsync(Uri imageUri, CancellationToken cancellationToken = default(CancellationToken))
        {
            var path = _fileStore.NativePath(Path.Combine(NMFileCacheService.FolderName, "Images", GetFileName(imageUri)));
            if (File.Exists(path))
            {
                return path;
            }

            var request = new HttpRequestMessage(HttpMethod.Get, imageUri);
            PrepareHttpRequestMessage(request);
            var httpClient = _httpClientPool.GetOrCreateHttpClient(HttpClientKey, null);
            using (var response = await httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var bytes = await response.Content.ReadAsByteArrayAsync(cancellationToken).ConfigureAwait(false);

                // Written aside and moved into place, so a reader never sees half an image.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                var temporaryPath = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
                File.WriteAllBytes(temporaryPath, bytes);
                File.Move(temporaryPath, path, true);
            }
            return path;
        }

        /// <summary>
        /// Called for every download request before it is sent.
        /// </summary>
        protected virtual void PrepareHttpRequestMessage(HttpRequestMessage httpRequestMessage)
        {
        }

        private static string GetFileName(Uri imageUri)
        {
            var hash = SHA256.HashData(Encoding.UTF8.GetBytes(imageUri.AbsoluteUri));
            return Convert.ToHexString(hash).ToLowerInvariant() + Path.GetExtension(imageUri.AbsolutePath);
        }
    }
}
