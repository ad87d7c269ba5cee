using System;
using System.IO;
using System.Threading.Tasks;
using MvvmCross.Plugins.File;

namespace QuasaDex.Data.Core.Caching
{
    public interface INMFileCacheService
    {
        /// <summary>
        /// Deletes the cached files that have not been written for longer than the maximum age.
        /// </summary>
        Task TrimAsync();
    }

    /// <summary>
    /// The cache is the folder NMFileCache in the file store's folder; the image downloader keeps
    /// its files there.
    /// </summary>
    public class NMFileCacheService : INMFileCacheService
    {
        public const string FolderName = "NMFileCache";

        public static readonly TimeSpan MaximumAge = TimeSpan.FromDays(30);

        private readonly IMvxFileStore _fileStore;

        public NMFileCacheService(IMvxFileStore fileStore)
        {
            _fileStore = fileStore;
        }

        public Task TrimAsync()
        {
            return Task.Run(() =>
            {
                var folder = new DirectoryInfo(_fileStore.NativePath(FolderName));
                if (!folder.Exists)
                {
                    return;
                }
                var oldest = DateTime.UtcNow - MaximumAge;
                foreach (var file in folder.GetFiles("*", SearchOption.AllDirectories))
                {
                    if (file.LastWriteTimeUtc < oldest)
                    {
                        file.Delete();
                    }
                }
            });
        }
    }
}
