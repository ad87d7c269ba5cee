/*
 * Persists a queue of favorite-recipe changes in a SQLite table. Callers add a change, read the
 * oldest one with GetNextFavoriteRecipeChange, and delete it once it has been handled. Initialize
 * creates the table, so it has to run before the other calls. Database failures are rethrown as a
 * DatabaseException that wraps the original, and when a change is involved its fields are put into
 * the message.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace CydeRo.Core
{
    public class FavoriteRecipeChangeDataService : AbstractSqliteDataService, IFavoriteRecipeChangeDataService, IInitializableService
    {
        public FavoriteRecipeChangeDataService (IDatabaseService databaseService)
            : base(databaseService)
        {
        }

        #region IInitializableService

        public void Initialize()
        {
            _databaseService.InitializeTable<FavoriteRecipeChange>();
        }

        #endregion

        public async Task AddFavoriteRecipeChange(FavoriteRecipeChange change)
        {
            try
            {
                // InsertOrReplace keys on the Date primary key, so a change whose timestamp
                // already exists replaces that row instead of adding a new one.
                await _databaseService.InsertOrReplace<FavoriteRecipeChange>(change).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new DatabaseException(string.Format("An exception occurred while adding a favorite change ({0}).", GetFavoriteChangeDescriptionStringForLogging(change)), ex);
            }
        }

        public async Task<FavoriteRecipeChange> GetNextFavoriteRecipeChange ()
        {
            try
            {
                // The whole table is loaded and sorted in memory, so the cost of this call grows
                // with the number of queued changes.
                IList<FavoriteRecipeChange> changes = await _databaseService.GetAll<FavoriteRecipeChange>();
                // An empty table returns null, which is the caller's signal that nothing is
                // queued; a single row needs no sorting.
                if (changes.Count == 0)
                {
                    return null;
                }
                else if (changes.Count == 1)
                {
                    return changes[0];
                }
                else
                {
                    // Ordering by Date ascending yields the oldest queued change first.
                    return changes.OrderBy(c => c.Date).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw new DatabaseException("An exception occurred while getting the next change", ex);
            }
        }

        public async Task RemoveFavoriteRecipeChange(FavoriteRecipeChange change)
        {
            try
            {
                await _databaseService.Delete<FavoriteRecipeChange>(change).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new DatabaseException(string.Format("An exception occurred while removing a favorite change ({0}).", GetFavoriteChangeDescriptionStringForLogging(change)), ex);
            }
        }

        private string GetFavoriteChangeDescriptionStringForLogging(FavoriteRecipeChange change)
        {
            string changeDescription;
            // A null change is handled here so that building the exception message for it does not
            // throw a second exception.
            if (change == null)
            {
                changeDescription = "null";
            }
            else
            {
                changeDescription = string.Format("{0}={1}, {2}={3}, {4}={5}", nameof(FavoriteRecipeChange.Date), change.Date, nameof(FavoriteRecipeChange.Oid), change.Oid, nameof(FavoriteRecipeChange.Change), change.Change);
            }
            return changeDescription;
        }
    }
}
