/*
 * Supplies the external storage file path as a read-only string.
 */
namespace CydeRo.Core
{
    public interface IExternalStorageFilePathProvider {
        string StoragePath { get; }
    }
}
