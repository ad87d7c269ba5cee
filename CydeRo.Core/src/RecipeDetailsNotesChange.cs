/*
 * A database row recording one update or removal of notes text: the action, the text and the
 * record's Oid, keyed by the row's creation time.
 */
using QuasaDex.Data.Sqlite;
using System;
using SQLite;

namespace CydeRo.Core
{
    public class RecipeDetailsNotesChange : NMDatabaseObject
    {
        #region Constructors

        /// <summary>
        /// Used when rows are read back, since the SQLite library builds objects through a
        /// parameterless constructor.
        /// </summary>
        public RecipeDetailsNotesChange()
        { 
        }

        public RecipeDetailsNotesChange(int oid, ChangeAction change, string text)
        {
            // The UTC time of creation is the primary key, so each change is given a
            // distinct, increasing timestamp.
            Date = NextUniqueDate();
            Oid = oid;
            Change = change;
            Text = text;
        }

        #endregion Constructors

        #region Properties
        
        [PrimaryKey]
        public DateTime Date { get; set; }

        public int Oid { get; set; }

        public string Text { get; set; }

        public ChangeAction Change { get; set; }

        #endregion Properties

        /// <summary>
        /// The values are explicit, so the numbers stay fixed if members are reordered.
        /// </summary>
        public enum ChangeAction
        {
            Undefined = 0,
            Update = 1,
            Remove = 2
        }
    }
}
