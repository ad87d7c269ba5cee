/*
 * Loads and saves ScreenWithItemLists objects as JSON files in a Screens folder, one file per
 * object, named by its Oid. Both paths first ensure the folder exists, then build the path with
 * the base GetJsonFilepath and hand reading or writing to the base helpers.
 */
using MvvmCross.Plugins.File;
using System;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public class ScreenDataService : AbstractFileBasedDataService, IScreenDataService
    {
        const string ScreensFolder = "Screens";

        public ScreenDataService(IMvxFileStoreAsync asyncFileStore, IMvxFileStore fileStore) : base(asyncFileStore, fileStore)
        {
        }

        public async Task<ScreenWithItemLists> GetScreenWithItemLists(string oid)
        {
            await EnsureFolderExists(ScreensFolder).ConfigureAwait(false);

            // The oid is passed through as given; saving uses the screen's Oid as a string, so
            // both sides reach the same file.
            var filepath = GetJsonFilepath(ScreensFolder, oid);

            return await ReadJsonFile<ScreenWithItemLists>(filepath).ConfigureAwait(false);
        }

        public async Task SaveScreenWithItemLists(ScreenWithItemLists screen)
        {
            await EnsureFolderExists(ScreensFolder).ConfigureAwait(false);

            var filepath = GetFilepathForScreen(screen);

            await WriteAsJsonFile(screen, filepath);
        }

        private string GetFilepathForScreen(ScreenWithItemLists screen)
        {
            var oid = GetOidFromRecipeList(screen);
            return GetJsonFilepath(ScreensFolder, oid);
        }

        private string GetOidFromRecipeList(ScreenWithItemLists screen)
        {
            // A null screen throws here, after the folder check has already run but before any
            // write.
            if (screen == null)
            {
                throw new ArgumentNullException(nameof(screen));
            }

            return screen.Oid.ToString();
        }
    }
}
