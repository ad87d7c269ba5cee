/*
 * Pushes locally queued recipe note changes to the backend. The public entry point only schedules
 * the work on the operation queue under a fixed key. The scheduled run stops quietly when offline
 * or logged out. Otherwise it replays stored changes oldest first, calls update or delete on the
 * backend, and deletes each local change after its call returns.
 */
using QuasaDex.Core.Core;
using QuasaDex.Network.Core.Reachability;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CydeRo.Core {
    public class RecipesDetailsNotesSynchronizationService : AbstractProcessService, IRecipesDetailsNotesSynchronizationService {

        private const string SynchronizeRecipeDetailsNotesOperationKey = "SynchronizeRecipeDetailsNotesOperationKey";

        private readonly INMReachabilityService _reachabilityService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly IRecipeDetailsNotesBackendService _recipeDetailsNotesBackendService;
        private readonly IRecipeDetailsNotesChangeDataService _recipeDetailsNotesChangeDataService;
        private readonly INMOperationQueueService _operationQueueService;

        public RecipesDetailsNotesSynchronizationService(INMReachabilityService reachabilityService, IAuthenticationProcessService authenticationProcessService, IRecipeDetailsNotesBackendService recipeDetailsNotesBackendService, IRecipeDetailsNotesChangeDataService recipeDetailsNotesChangeDataService, INMOperationQueueService operationQueueService) {
            _reachabilityService = reachabilityService;
            _authenticationProcessService = authenticationProcessService;
            _recipeDetailsNotesBackendService = recipeDetailsNotesBackendService;
            _recipeDetailsNotesChangeDataService = recipeDetailsNotesChangeDataService;
            _operationQueueService = operationQueueService;
        }

        public void SynchronizeRecipeDetailsNotes() {
            // The method group resolves to the private CancellationToken overload, which becomes
            // the queued operation.
            _operationQueueService.ScheduleOperation(SynchronizeRecipeDetailsNotesOperationKey, SynchronizeRecipeDetailsNotes);
        }

        private async Task SynchronizeRecipeDetailsNotes(CancellationToken cancellationToken) {
            if(!await IsInternetConnectionAvailable().ConfigureAwait(false)) {
                return;
            }

            // Both checks return without error, leaving pending changes stored for a later run.
            if(!await IsUserLoggedIn().ConfigureAwait(false)) {
                return;
            }

            try {
                await SendPendingRecipeDetailsNotesChanges().ConfigureAwait(false);
            } catch(Exception exception) {
                // Any failure from the replay, including backend and database errors, is wrapped
                // in RecipeListException.
                throw new RecipeListException($"Failed to synchronize the recipe details notes, even though the device should be online and a user should be logged in", exception);
            }
        }

        private async Task SendPendingRecipeDetailsNotesChanges() {
            // The token is fetched once and reused for every change in this run.
            string userAuthenticationToken = await _authenticationProcessService.EnsureUserAuthenticationToken().ConfigureAwait(false);

            var nextChange = await _recipeDetailsNotesChangeDataService.GetNextRecipeNotesChange().ConfigureAwait(false);
            while(nextChange != null) {
                // A change whose action is neither Update nor Remove makes no backend call but is
                // still removed below.
                if(nextChange.Change == RecipeDetailsNotesChange.ChangeAction.Update) {
                    await _recipeDetailsNotesBackendService.UpdateRecipeDetailsNotes(nextChange.Oid.ToString(), nextChange.Text, userAuthenticationToken).ConfigureAwait(false);
                } else if(nextChange.Change == RecipeDetailsNotesChange.ChangeAction.Remove) {
                    await _recipeDetailsNotesBackendService.DeleteRecipeDetailsNotes(nextChange.Oid.ToString(), userAuthenticationToken).ConfigureAwait(false);
                }

                // Removed only after the backend call returns; if that call throws, the loop ends
                // and the change stays queued. Without this removal, GetNextRecipeNotesChange
                // would keep returning the same change.
                await _recipeDetailsNotesChangeDataService.RemoveRecipeNotesChange(nextChange).ConfigureAwait(false);

                // Re-reading each time also picks up changes stored during the loop; for example,
                // an Update then a Remove for one oid are sent as a POST and then a DELETE.
                nextChange = await _recipeDetailsNotesChangeDataService.GetNextRecipeNotesChange().ConfigureAwait(false);
            }
        }

        private Task<bool> IsInternetConnectionAvailable() {
            return _reachabilityService.IsInternetConnectionAvailableAsync();
        }

        private Task<bool> IsUserLoggedIn() {
            return _authenticationProcessService.IsUserLoggedIn();
        }
    }
}
