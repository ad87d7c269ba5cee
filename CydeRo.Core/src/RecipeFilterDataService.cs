/*
 * Keeps filters in memory, keyed by identifier, and returns already-completed tasks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public class RecipeFilterDataService : IRecipeFilterDataService
    {
        readonly IDictionary<string, RecipeFilter> _filters;

        public RecipeFilterDataService()
        {
            _filters = new Dictionary<string, RecipeFilter>();
        }

        public Task SaveFilter(RecipeFilter filter, string id)
        {
            // Overwrites any filter under the same id and keeps the given instance, so later
            // changes to that object show in later reads.
            _filters[id] = filter;

            return Task.FromResult((object)null);
        }

        public Task<RecipeFilter> GetFilter(string id)
        {
            RecipeFilter filter = null;

            // An unknown id leaves filter null, so callers get a completed task with a null
            // result.
            _filters.TryGetValue(id, out filter);

            return Task.FromResult(filter);
        }

        public Task RemoveFilter(string id)
        {
            _filters.Remove(id);

            return Task.FromResult((object)null);
        }
    }
}
