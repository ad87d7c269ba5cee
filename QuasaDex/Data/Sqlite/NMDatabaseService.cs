using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using MvvmCross.Plugins.File;
using SQLite;

namespace QuasaDex.Data.Sqlite
{
    /// <summary>
    /// Synchronous access to the app's SQLite database; callers may use it from several threads.
    /// </summary>
    public interface INMDatabaseService
    {
        /// <summary>
        /// Creates the table of the type, or adds the columns it lacks.
        /// </summary>
        void InitializeTable<T>() where T : NMDatabaseObject, new();

        /// <summary>
        /// The object with the primary key, or null.
        /// </summary>
        T Get<T>(object primaryKey) where T : NMDatabaseObject, new();

        /// <summary>
        /// All objects of the type, or those matching the filter if one is given.
        /// </summary>
        IList<T> GetAll<T>(Expression<Func<T, bool>> filter = null) where T : NMDatabaseObject, new();

        int GetRowCount<T>() where T : NMDatabaseObject, new();

        void InsertOrReplace<T>(T obj) where T : NMDatabaseObject, new();

        void InsertOrReplaceAll<T>(IEnumerable<T> objects) where T : NMDatabaseObject, new();

        void Delete<T>(object primaryKey) where T : NMDatabaseObject, new();

        void Delete<T>(T obj) where T : NMDatabaseObject, new();

        void DeleteAll<T>(IEnumerable<object> primaryKeys) where T : NMDatabaseObject, new();

        void DeleteAll<T>(IEnumerable<T> objects) where T : NMDatabaseObject, new();

        /// <summary>
        /// Deletes the rows of every table initialized since the start; the tables stay.
        /// </summary>
        void WipeDatabase();
    }

    /// <summary>
    /// The database is the file NMDatabase.sqlite in the file store's folder.
    /// </summary>
    public class NMDatabaseService : INMDatabaseService
    {
        public const string FileName = "NMDatabase.sqlite";

        private readonly SQLiteConnection _connection;
        private readonly HashSet<Type> _initializedTypes = new HashSet<Type>();

        public NMDatabaseService(IMvxFileStore fileStore)
        {
            var path = fileStore.NativePath(FileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            _connection = new SQLiteConnection(path);
        }

        public void InitializeTable<T>() where T : NMDatabaseObject, new()
        {
            Run(() =>
            {
                _connection.CreateTable<T>();
                _initializedTypes.Add(typeof(T));
            });
        }

        public T Get<T>(object primaryKey) where T : NMDatabaseObject, new()
        {
            return Run(() => _connection.Find<T>(primaryKey));
        }

        public IList<T> GetAll<T>(Expression<Func<T, bool>> filter = null) where T : NMDatabaseObject, new()
        {
            return Run(() => filter == null ? _connection.Table<T>().ToList() : _connection.Table<T>().Where(filter).ToList());
        }

        public int GetRowCount<T>() where T : NMDatabaseObject, new()
        {
            return Run(() => _connection.Table<T>().Count());
        }

        public void InsertOrReplace<T>(T obj) where T : NMDatabaseObject, new()
        {
            Run(() => _connection.InsertOrReplace(obj, typeof(T)));
        }

        public void InsertOrReplaceAll<T>(IEnumerable<T> objects) where T : NMDatabaseObject, new()
        {
            RunInTransaction(() =>
            {
                foreach (var obj in objects)
                {
                    _connection.InsertOrReplace(obj, typeof(T));
                }
            });
        }

        public void Delete<T>(object primaryKey) where T : NMDatabaseObject, new()
        {
            Run(() => _connection.Delete<T>(primaryKey));
        }

        public void Delete<T>(T obj) where T : NMDatabaseObject, new()
        {
            Run(() => _connection.Delete(obj));
        }

        public void DeleteAll<T>(IEnumerable<object> primaryKeys) where T : NMDatabaseObject, new()
        {
            RunInTransaction(() =>
            {
                foreach (var primaryKey in primaryKeys)
                {
                    _connection.Delete<T>(primaryKey);
                }
            });
        }

        public void DeleteAll<T>(IEnumerable<T> objects) where T : NMDatabaseObject, new()
        {
            RunInTransaction(() =>
            {
                foreach (var obj in objects)
                {
                    _connection.Delete(obj);
                }
            });
        }

        public void WipeDatabase()
        {
            RunInTransaction(() =>
            {
                foreach (var type in _initializedTypes)
                {
                    _connection.DeleteAll(_connection.GetMapping(type));
                }
            });
        }

        private TResult Run<TResult>(Func<TResult> action)
        {
            lock (_connection)
            {
                return action();
            }
        }

        private void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }

        private void RunInTransaction(Action action)
        {
            Run(() => _connection.RunInTransaction(action));
        }
    }
}
