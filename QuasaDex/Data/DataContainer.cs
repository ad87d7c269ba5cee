using System;
using System.Collections.Generic;

namespace QuasaDex.Data.Core.DataContainer
{
    /// <summary>
    /// Hands objects from one view model to the next: the sender saves the object and passes only
    /// the key, the receiver takes the object by that key.
    /// </summary>
    public interface INMDataContainerService
    {
        /// <summary>
        /// Stores the data under a new unique key and returns that key.
        /// </summary>
        string SaveData(object data);

        /// <summary>
        /// Stores the data under the given key, replacing what was there, and returns the key.
        /// </summary>
        string SaveData(string key, object data);

        /// <summary>
        /// True if data of type T is stored under the key; with remove it is taken out of the
        /// container. Data of another type is left in place.
        /// </summary>
        bool TryGetData<T>(string key, bool remove, out T data);
    }

    public class NMDataContainerService : INMDataContainerService
    {
        private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

        public string SaveData(object data)
        {
            return SaveData(Guid.NewGuid().ToString("N"), data);
        }

        public string SaveData(string key, object data)
        {
            lock (_data)
            {
                _data[key] = data;
            }
            return key;
        }

        public bool TryGetData<T>(string key, bool remove, out T data)
        {
            lock (_data)
            {
                if (key != null && _data.TryGetValue(key, out var stored) && stored is T typed)
                {
                    if (remove)
                    {
                        _data.Remove(key);
                    }
                    data = typed;
                    return true;
                }
            }
            data = default(T);
            return false;
        }
    }
}
