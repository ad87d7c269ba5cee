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
        /// Stamps the change with the current UTC time, made unique, which both orders the queue and
        /// serves as its key.
        /// </summary>
        public FavoriteRecipeChange (string oid, ChangeAction change)
        {
            Date = NextUniqueDate();
            Oid = oid;
            Change = change;
        }

        /// <summary>
        /// The timestamp is the primary key; each change gets a distinct one, so an InsertOrReplace
        /// never overwrites another change.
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
