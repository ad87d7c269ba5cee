/*
 * Keeps a local SQLite-backed queue of pending recipe note changes. Changes are stored, handed out
 * oldest first by Date, and deleted once processed. Every database failure is rethrown as
 * DatabaseException, with the change described for logging where one is involved.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CydeRo.Core {
    public class RecipeDetailsNotesChangeDataService : AbstractSqliteDataService, IRecipeDetailsNotesChangeDataService, IInitializableService {

        public RecipeDetailsNotesChangeDataService(IDatabaseService databaseService)
            : base(databaseService) {
        }

        /// <summary>
        /// Sets up the RecipeDetailsNotesChange table that the other methods read and write.
        /// </summary>
        public void Initialize() {
            _databaseService.InitializeTable<RecipeDetailsNotesChange>();
        }

        public async Task AddRecipeNotesChange(RecipeDetailsNotesChange change) {
            try {
                await _databaseService.InsertOrReplace(change).ConfigureAwait(false);
            } catch(Exception exception) {
                throw new DatabaseException($"An exception occurred while updating a recipe details note change ({GetRecipeDetailsNotesChangeDescriptionStringForLogging(change)}).", exception);
            }
        }

        /// <summary>
        /// Loads every stored change and returns the one with the smallest Date, or null when none
        /// are stored; a single row is returned without sorting.
        /// </summary>
        public async Task<RecipeDetailsNotesChange> GetNextRecipeNotesChange() {
            try {
                var changes = await _databaseService.GetAll<RecipeDetailsNotesChange>();
                if(changes.Count == 0) {
                    return null;
                } else if(changes.Count == 1) {
                    var change = changes[0];

                    return change;
                } else {
                    // OrderBy is stable, so among equal Dates the first change in the loaded order
                    // wins.
                    var change = changes.OrderBy((c) => c.Date).FirstOrDefault();

                    return change;
                }
            } catch(Exception exception) {
                throw new DatabaseException("An exception occurred while getting the next change", exception);
            }
        }

        public async Task RemoveRecipeNotesChange(RecipeDetailsNotesChange change) {
            try {
                await _databaseService.Delete(change).ConfigureAwait(false);
            } catch(Exception exception) {
                throw new DatabaseException($"An exception occurred while removing a favorite change ({GetRecipeDetailsNotesChangeDescriptionStringForLogging(change)}).", exception);
            }
        }

        /// <summary>
        /// Handles null so the error messages above can still be built when the change itself is
        /// null.
        /// </summary>
        private string GetRecipeDetailsNotesChangeDescriptionStringForLogging(RecipeDetailsNotesChange change) {
            if(change == null) {
                return "null";
            }

            return $"{nameof(change.Date)}={change.Date}, {nameof(change.Oid)}={change.Oid}, {nameof(change.Change)}={change.Change}";
        }
    }
}
