/*
 * Reads an ExternalStorageConfig from a file and asks, asynchronously, whether reading external
 * storage is permitted.
 */
using System.Threading.Tasks;

namespace CydeRo.Core {
    public interface IExternalStorageDataService
    {
        Task<ExternalStorageConfig> GetExternalStorageFromFile();

        Task<bool> GetIsReadingExternalStoragePermitted();
    }
}
