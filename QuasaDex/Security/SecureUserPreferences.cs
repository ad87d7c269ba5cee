using MvvmCross.Plugins.File;
using QuasaDex.Data.Core;

namespace QuasaDex.Security.Core.SecureStorage
{
    public interface INMSecureUserPreferencesService
    {
        /// <summary>
        /// Null when nothing is stored under the key.
        /// </summary>
        string GetString(string key);

        void PutString(string key, string value);

        void Remove(string key);
    }

    /// <summary>
    /// Keeps the values in the file NMSecureUserPreferences.json in the file store's folder, which
    /// only the app's own user may read or write.
    /// </summary>
    public class NMSecureUserPreferencesService : INMSecureUserPreferencesService
    {
        public const string FileName = "NMSecureUserPreferences.json";

        private readonly NMJsonFileStore _store;

        public NMSecureUserPreferencesService(IMvxFileStore fileStore)
        {
            _store = new NMJsonFileStore(fileStore.NativePath(FileName), ownerOnly: true);
        }

        public string GetString(string key) => _store.Get<string>(key, null);

        public void PutString(string key, string value) => _store.Put(key, value);

        public void Remove(string key) => _store.Remove(key);
    }
}
