using System;
using SQLite;
using QuasaDex.Data.Sqlite;

namespace CydeRo.Core
{
    public class FavoriteRecipeChange : NMDatabaseObject
    {
        public FavoriteRecipeChange ()
        {
        }

        /// <summary>
        /// Stamps the change with the current UTC time, which both orders the queue and serves as
        /// its key.
        /// </summary>
        public FavoriteRecipeChange (string oid, ChangeAction change)
        {
            Date = DateTime.UtcNow;
            Oid = oid;
            Change = change;
        }

        /// <summary>
        /// The timestamp is the primary key, so two changes created at the same UtcNow value share
        /// a key and an InsertOrReplace of the second one overwrites the first.
        /// </summary>
        [PrimaryKey]
        public DateTime Date { get; set; }

        public string Oid { get; set; }

        public ChangeAction Change { get; set; }
        
        public enum ChangeAction
        {
            Undefined, 
            Add,
            Remove
        }
    }
}
