/*
 * Persists objects as JSON text files through the MvvmCross file store plugin. Folder work uses
 * the synchronous store pushed onto the thread pool, while reads and writes use the asynchronous
 * store. Failures are rethrown as DataReadException on reads and DataWriteException on folder
 * operations and writes. GetJsonFilepath builds the folder/name.json paths that subclasses pass to
 * ReadJsonFile and WriteAsJsonFile; RecipeListDataService, for example, calls EnsureFolderExists
 * before each read or write.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugins.File;
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public abstract class AbstractFileBasedDataService
    {
        /// <summary>
        /// Used for reading and writing file text.
        /// </summary>
        private readonly IMvxFileStoreAsync _asyncFileStore;
        /// <summary>
        /// Used for the folder operations and the existence check.
        /// </summary>
        private readonly IMvxFileStore _fileStore;

        protected AbstractFileBasedDataService (IMvxFileStoreAsync asyncFileStore, IMvxFileStore fileStore)
        {
            _asyncFileStore = asyncFileStore;
            _fileStore = fileStore;
        }

        /// <summary>
        /// The blocking store call runs on the thread pool, so the caller's thread is not held. The
        /// DataWriteException carries only the inner exception's message, not the exception itself.
        /// </summary>
        protected async Task EnsureFolderExists (string folder)
        {
            try
            {
                await Task.Run (() => { _fileStore.EnsureFolderExists (folder); })
                     .ConfigureAwait (false);
            }
            catch (Exception e)
            {
                throw new DataWriteException ("Failed to ensure, folder '" + folder + "' exists: " + e.Message);
            }
        }

        /// <summary>
        /// The existence check makes deleting an absent folder a no-op instead of an error. The
        /// second argument asks for recursive deletion of the folder's contents.
        /// </summary>
        protected async Task DeleteFolder (string folder)
        {
            try
            {
                await Task.Run (() =>
                {
                    if (_fileStore.FolderExists (folder))
                    {
                        _fileStore.DeleteFolder (folder, true);
                    }
                })
                    .ConfigureAwait (false);
            }
            catch (Exception e)
            {
                throw new DataWriteException ("Failed to delete folder '" + folder + "': " + e.Message);
            }
        }

        /// <summary>
        /// When the store reports that the read did not succeed, for example because the file is
        /// missing, the result is default(TJsonType), which is null for reference types, and
        /// nothing is thrown. Only exceptions from the store or from Json.NET become a
        /// DataReadException, with the original kept as the inner exception.
        /// </summary>
        protected async Task<TJsonType> ReadJsonFile<TJsonType> (string filepath)
        {
            try
            {
                var fileResult = await _asyncFileStore.TryReadTextFileAsync (filepath).ConfigureAwait (false);
                if (fileResult.OperationSucceeded)
                {
                    return JsonConvert.DeserializeObject<TJsonType> (fileResult.Result);
                }
                return default (TJsonType);
            }
            catch (Exception e)
            {
                throw new DataReadException ("Failed to read JSON-file for type " + typeof (TJsonType) + " at '" +
                filepath + "'", e);
            }
        }

        /// <summary>
        /// Serializes with Json.NET's default settings. Any exception from serializing or writing
        /// is wrapped in DataWriteException with the original kept.
        /// </summary>
        protected async Task WriteAsJsonFile<TJsonType> (TJsonType jsonObject, string filepath)
        {
            try
            {
                var json = JsonConvert.SerializeObject (jsonObject);
                await _asyncFileStore.WriteFileAsync (filepath, json);
            }
            catch (Exception e)
            {
                throw new DataWriteException ("Failed to write JSON-type " + typeof (TJsonType) + " to '" + filepath +
                "'", e);
            }
        }

        /// <summary>
        /// Example: ("RecipeLists", "42") gives "RecipeLists/42.json", joined with a forward slash.
        /// A null or empty value for either argument throws ArgumentException.
        /// </summary>
        protected string GetJsonFilepath (string basePath, string filenameWithoutExtension)
        {
            if (String.IsNullOrEmpty (basePath))
            {
                throw new ArgumentException ("basePath must not be null or empty", "basePath");
            }
            if (String.IsNullOrEmpty (filenameWithoutExtension))
            {
                throw new ArgumentException ("filenameWithoutExtension must not be null or empty",
                                             "filenameWithoutExtension");
            }
            return basePath + "/" + filenameWithoutExtension + ".json";
        }

        /// <summary>
        /// The check runs synchronously on the calling thread, and the result is returned as an
        /// already completed task.
        /// </summary>
        protected Task<bool> DoesFileExist (string filepath)
        {
            return Task.FromResult<bool> (_fileStore.Exists (filepath));
        }
    }
}
