/*
 * Caches recipe details as one JSON file per recipe in a RecipeDetails folder, named by the recipe
 * header's Oid and handled through the base class's file helpers. Reads and writes first make sure
 * the folder exists, while HasRecipeDetails only checks for the file. When the preferred language
 * changes, the whole folder is deleted, discarding every cached detail.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugins.File;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeDetailsDataService : AbstractFileBasedDataService, IRecipeDetailsDataService
    {
        private const string RecipeDetailsFolder = "RecipeDetails";

        private readonly IExceptionReportingService _exceptionReportingService;

        public RecipeDetailsDataService(IMvxMessenger messenger, IExceptionReportingService exceptionReportingService,
                                        IMvxFileStoreAsync asyncFileStore, IMvxFileStore fileStore) : base(asyncFileStore, fileStore)
        {
            _exceptionReportingService = exceptionReportingService;

            // Strong makes the messenger itself hold the handler, so the subscription stays alive
            // even though the returned token is not kept.
            messenger.Subscribe<NMPreferredLanguageDidChangeMessage>(HandlePreferredLanguageDidChangeMessage, MvxReference.Strong);
        }

        /// <summary>
        /// The oid becomes the file name inside the folder, the same path SaveRecipeDetails builds
        /// from a header's Oid.
        /// </summary>
        public async Task<RecipeDetails> GetRecipeDetails(string oid)
        {
            await EnsureFolderExists(RecipeDetailsFolder).ConfigureAwait(false);

            string jsonFilepath = GetJsonFilepath(RecipeDetailsFolder, oid);
            return await ReadJsonFile<RecipeDetails>(jsonFilepath).ConfigureAwait(false);
        }

        public async Task SaveRecipeDetails(RecipeDetails recipeDetails)
        {
            await EnsureFolderExists(RecipeDetailsFolder).ConfigureAwait(false);

            string jsonFilepath = GetFilepathForRecipeDetails(recipeDetails);
            await WriteAsJsonFile(recipeDetails, jsonFilepath).ConfigureAwait(false);
        }

        /// <summary>
        /// Does not create the folder; it only asks whether the file for this oid is present.
        /// </summary>
        public Task<bool> HasRecipeDetails(string oid)
        {
            string jsonFilepath = GetJsonFilepath(RecipeDetailsFolder, oid);
            return DoesFileExist(jsonFilepath);
        }

        private string GetFilepathForRecipeDetails(RecipeDetails recipeDetails)
        {
            string oid = GetOidFromRecipeDetails(recipeDetails);
            return GetJsonFilepath(RecipeDetailsFolder, oid);
        }

        /// <summary>
        /// Validation runs after the folder check, so SaveRecipeDetails throws
        /// ArgumentNullException for null details and ArgumentException for a missing header.
        /// </summary>
        private string GetOidFromRecipeDetails(RecipeDetails recipeDetails)
        {
            if (recipeDetails == null)
            {
                throw new ArgumentNullException("recipeDetails");
            }

            if (recipeDetails.RecipeHeader == null)
            {
                throw new ArgumentException("The RecipeHeader of the given RecipeDetails must not be null");
            }

            return recipeDetails.RecipeHeader.Oid.ToString();
        }

        private void HandlePreferredLanguageDidChangeMessage(NMPreferredLanguageDidChangeMessage msg)
        {
            DeleteRecipeDetailsFolder();
        }

        /// <summary>
        /// Errors are reported without an alert, so a failed cache clear is not shown to the user.
        /// </summary>
        private async Task DeleteRecipeDetailsFolder()
        {
            try
            {
                await DeleteFolder(RecipeDetailsFolder).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                _exceptionReportingService.ReportException(e, showAsAlert: false);
            }
        }
    }
}
