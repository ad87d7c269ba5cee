using System.Collections.Generic;
using MvvmCross.Plugins.File;

namespace QuasaDex.Data.Core.UserPreferences
{
    public interface INMUserPreferencesService
    {
        bool GetBool(string key, bool defaultValue);

        int GetInt(string key, int defaultValue = 0);

        /// <summary>
        /// Null when nothing is stored under the key.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// Null when nothing is stored under the key.
        /// </summary>
        IList<T> GetList<T>(string key);

        void PutBool(string key, bool value);

        void PutInt(string key, int value);

        /// <summary>
        /// Storing null removes the key.
        /// </summary>
        void PutString(string key, string value);

        void PutList<T>(string key, IList<T> value);

        void Remove(string key);
    }

    /// <summary>
    /// Keeps the preferences in the file NMUserPreferences.json in the file store's folder.
    /// </summary>
    public class NMUserPreferencesService : INMUserPreferencesService
    {
        public const string FileName = "NMUserPreferences.json";

        private readonly NMJsonFileStore _store;

        public NMUserPreferencesService(IMvxFileStore fileStore)
        {
            _store = new NMJsonFileStore(fileStore.NativePath(FileName));
        }

        public bool GetBool(string key, bool defaultValue) => _store.Get(key, defaultValue);

        public int GetInt(string key, int defaultValue = 0) => _store.Get(key, defaultValue);

        public string GetString(string key) => _store.Get<string>(key, null);

        public IList<T> GetList<T>(string key) => _store.Get<List<T>>(key, null);

        public void PutBool(string key, bool value) => _store.Put(key, value);

        public void PutInt(string key, int value) => _store.Put(key, value);

        public void PutString(string key, string value) => _store.Put(key, value);

        public void PutList<T>(string key, IList<T> value) => _store.Put(key, value);

        public void Remove(string key) => _store.Remove(key);
    }
}
