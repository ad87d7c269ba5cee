/*
 * Reads an ExternalStorageConfig from a JSON file under a platform-provided storage path. It also
 * reports whether reading that storage is allowed, checking the permission only on Android.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using QuasaDex.Core.Core;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Security.Core;

namespace CydeRo.Core {
    public class ExternalStorageDataService : AbstractFileBasedDataService, IExternalStorageDataService {

        private const string FileName = "config";

        public ExternalStorageDataService(IMvxFileStoreAsync asyncFileStore, IMvxFileStore fileStore) : base(asyncFileStore, fileStore) {
        }

        public async Task<bool> GetIsReadingExternalStoragePermitted() {
            // The permission service is resolved and queried only on Android, because of the
            // short-circuit; every other platform returns true without a check.
            if(Mvx.Resolve<INMDeviceInfoService>().Platform == NMPlatform.Android && await Mvx.Resolve<INMPermissionService>().GetPermissionStatus(NMPermission.ExternalStorageRead) != NMPermissionStatus.Authorized) {
                return false;
            }
            return true;
        }

        public async Task<ExternalStorageConfig> GetExternalStorageFromFile() {
            try {
                // StoragePath is concatenated directly, so it must end with a separator: "/data/"
                // gives "/data/config.json".
                string path = Mvx.Resolve<IExternalStorageFilePathProvider>().StoragePath + "config.json";
                return await ReadJsonFile<ExternalStorageConfig>(path).ConfigureAwait(false);
            } catch(Exception exception) {
                // Any failure, including resolving the path provider, is rethrown as a plain
                // Exception with the cause kept inside.
                throw new Exception("Could not load external storage from local file", exception);
            }
        }
    }
}
