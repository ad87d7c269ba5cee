// Stand-in for MvvmCross 5 (not served here): the File plugin, a file store on the real file system.
using System;
using System.IO;
using System.Threading.Tasks;
using MvvmCross.Platform;

namespace MvvmCross.Plugins.File
{
    public class TryResult<T>
    {
        private TryResult(bool operationSucceeded, T result)
        {
            OperationSucceeded = operationSucceeded;
            Result = result;
        }

        public bool OperationSucceeded { get; }
        public T Result { get; }

        public static TryResult<T> Succeed(T result) => new TryResult<T>(true, result);
        public static TryResult<T> Failed() => new TryResult<T>(false, default(T));
    }

    public interface IMvxFileStore
    {
        bool Exists(string path);
        bool FolderExists(string folderPath);
        void EnsureFolderExists(string folderPath);
        void DeleteFolder(string folderPath, bool recursive);
        string NativePath(string path);
    }

    public interface IMvxFileStoreAsync
    {
        Task<TryResult<string>> TryReadTextFileAsync(string path);
        Task WriteFileAsync(string path, string contents);
    }

    // Relative paths ('/' or the system separator) resolve under the root folder; absolute paths
    // stay as they are. Text is UTF-8. A missing file reads as a failed TryResult; other errors throw.
    public class MvxFileStore : IMvxFileStore, IMvxFileStoreAsync
    {
        public MvxFileStore(string rootFolder)
        {
            RootFolder = rootFolder;
        }

        public string RootFolder { get; }

        public bool Exists(string path) => System.IO.File.Exists(FullPath(path));

        public bool FolderExists(string folderPath) => Directory.Exists(FullPath(folderPath));

        public void EnsureFolderExists(string folderPath) => Directory.CreateDirectory(FullPath(folderPath));

        public void DeleteFolder(string folderPath, bool recursive) => Directory.Delete(FullPath(folderPath), recursive);

        public string NativePath(string path) => FullPath(path);

        public async Task<TryResult<string>> TryReadTextFileAsync(string path)
        {
            var fullPath = FullPath(path);
            if (!System.IO.File.Exists(fullPath))
                return TryResult<string>.Failed();
            return TryResult<string>.Succeed(await System.IO.File.ReadAllTextAsync(fullPath).ConfigureAwait(false));
        }

        public Task WriteFileAsync(string path, string contents) => System.IO.File.WriteAllTextAsync(FullPath(path), contents);

        private string FullPath(string path)
        {
            return Path.IsPathRooted(path) ? path : Path.Combine(RootFolder, path.Replace('/', Path.DirectorySeparatorChar));
        }
    }

    public class PluginLoader : MvvmCross.Platform.Plugins.IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
            Mvx.Resolve<MvvmCross.Platform.Plugins.IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>();
        }
    }
}
