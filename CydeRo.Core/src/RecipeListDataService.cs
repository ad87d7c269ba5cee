/*
 * Stores each RecipeList as its own JSON file in the RecipeLists folder, named after its numeric
 * Oid. Both public methods ensure that the folder exists before touching the file. Reading a list
 * whose file is missing returns null instead of throwing.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugins.File;

namespace CydeRo.Core
{
    public class RecipeListDataService : AbstractFileBasedDataService, IRecipeListDataService
    {
        private const string RecipeListsFolder = "RecipeLists";

        public RecipeListDataService (IMvxFileStoreAsync asyncFileStore, IMvxFileStore fileStore) : base (asyncFileStore, fileStore)
        {
        }

        /// <summary>
        /// The oid is used as the file name, so a null or empty oid throws ArgumentException from
        /// GetJsonFilepath.
        /// </summary>
        public async Task<RecipeList> GetRecipeList (string oid)
        {
            await EnsureFolderExists (RecipeListsFolder).ConfigureAwait (false);
            var filepath = GetJsonFilepath (RecipeListsFolder, oid);
            return await ReadJsonFile<RecipeList> (filepath).ConfigureAwait (false);
        }

        public async Task SaveRecipeList (RecipeList recipeList)
        {
            await EnsureFolderExists (RecipeListsFolder).ConfigureAwait (false);
            var filepath = GetFilepathForRecipeList (recipeList);
            await WriteAsJsonFile (recipeList, filepath);
        }

        private string GetFilepathForRecipeList (RecipeList recipeList)
        {
            var oid = GetOidFromRecipeList (recipeList);
            return GetJsonFilepath (RecipeListsFolder, oid);
        }

        private string GetOidFromRecipeList (RecipeList recipeList)
        {
            if (recipeList == null)
            {
                throw new ArgumentNullException ("recipeList");
            }
            // Example: Oid 42 becomes "42", which gives RecipeLists/42.json. The interim list's
            // Oid of -1 would give RecipeLists/-1.json.
            return recipeList.Oid.ToString ();
        }
    }
}
