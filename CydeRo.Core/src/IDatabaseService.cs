/*
 * Declares generic asynchronous persistence for objects derived from NMDatabaseObject: table
 * setup, lookup by primary key or filter expression, insert-or-replace, deletion by key or
 * instance, row counts and a full reset. Every member ends with caller file, member and line
 * parameters that the compiler fills in. Callers leave those arguments out, so each call carries
 * the location of the code that made it. The new() constraint lets an implementation create
 * TObject instances itself.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using QuasaDex.Data.Sqlite;

namespace CydeRo.Core {
    public interface IDatabaseService {
        /// <summary>
        /// This method is synchronous, unlike every other member here, so any exception it throws
        /// reaches the caller directly rather than through a Task.
        /// </summary>
        void InitializeTable<TObject>(
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "",
            [CallerLineNumber] int callerLineNumber = 0)
            where TObject : NMDatabaseObject, new();
 
        /// <summary>
        /// The key is typed object, so a key of the wrong type is caught only at run time, not by
        /// the compiler. TObject cannot be inferred from an object argument and must be written
        /// out, as in Get&lt;Foo&gt;(key).
        /// </summary>
        Task<TObject> Get<TObject>(
            object primaryKey,
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "",
            [CallerLineNumber] int callerLineNumber = 0)
            where TObject : NMDatabaseObject, new();

        /// <summary>
        /// Takes an expression tree rather than a delegate, so an implementation can inspect or
        /// translate the predicate. The filter defaults to null.
        /// </summary>
        Task<IList<TObject>> GetAll<TObject>(Expression<System.Func<TObject, bool>> filter = null,
                                             [CallerFilePath] string callerFilePath = "",
                                             [CallerMemberName] string callerMemberName = "",
                                             [CallerLineNumber] int callerLineNumber = 0)
            where TObject: NMDatabaseObject, new();

        /// <summary>
        /// Returns a plain Task, so the caller gets no result saying whether a row was added or
        /// replaced.
        /// </summary>
        Task InsertOrReplace<TObject>(TObject obj,
                                      [CallerFilePath] string callerFilePath = "",
                                      [CallerMemberName] string callerMemberName = "",
                                      [CallerLineNumber] int callerLineNumber = 0)
            where TObject : NMDatabaseObject, new();

        Task InsertOrReplaceAll<TObject>(IEnumerable<TObject> objects,
                                         [CallerFilePath] string callerFilePath = "",
                                         [CallerMemberName] string callerMemberName = "",
                                         [CallerLineNumber] int callerLineNumber = 0)
            where TObject : NMDatabaseObject, new();

        /// <summary>
        /// This is the key-based delete. Because the key is typed object, TObject must be given
        /// explicitly, as in Delete&lt;Foo&gt;(42).
        /// </summary>
        Task Delete<TObject>(object primaryKey,
                             [CallerFilePath] string callerFilePath = "",
                             [CallerMemberName] string callerMemberName = "",
                             [CallerLineNumber] int callerLineNumber = 0)
            where TObject : NMDatabaseObject, new();

        /// <summary>
        /// Keys are typed object, so one list can mix key types without a compile error.
        /// </summary>
        Task DeleteAll<TObject>(IEnumerable<object> primaryKeys,
                                [CallerFilePath] string callerFilePath = "",
                                [CallerMemberName] string callerMemberName = "",
                                [CallerLineNumber] int callerLineNumber = 0)
            where TObject : NMDatabaseObject, new();
        
        /// <summary>
        /// If a caller writes Delete&lt;Foo&gt;(foo) with foo a Foo, both Delete overloads apply,
        /// and C# picks this one because Foo is a better match than object. Delete by key therefore
        /// needs a key value that is not itself a Foo.
        /// </summary>
        Task Delete<TObject>(TObject obj,
                             [CallerFilePath] string callerFilePath = "",
                             [CallerMemberName] string callerMemberName = "",
                             [CallerLineNumber] int callerLineNumber = 0)
            where TObject : NMDatabaseObject, new();

        /// <summary>
        /// IEnumerable&lt;Foo&gt; also converts to IEnumerable&lt;object&gt; by covariance, so
        /// DeleteAll&lt;Foo&gt;(listOfFoo) matches both DeleteAll overloads. C# picks this one as
        /// the better conversion.
        /// </summary>
        Task DeleteAll<TObject>(IEnumerable<TObject> objects,
                                [CallerFilePath] string callerFilePath = "",
                                [CallerMemberName] string callerMemberName = "",
                                [CallerLineNumber] int callerLineNumber = 0)
            where TObject : NMDatabaseObject, new();

        /// <summary>
        /// Returns the count as an int for the single table of TObject.
        /// </summary>
        Task<int> GetRowCount<TObject>(
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "",
            [CallerLineNumber] int callerLineNumber = 0)
            where TObject: NMDatabaseObject, new();

        /// <summary>
        /// Not generic, so nothing in the signature limits the reset to one table.
        /// </summary>
        Task ResetAllData(
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "",
            [CallerLineNumber] int callerLineNumber = 0);
    }
}
