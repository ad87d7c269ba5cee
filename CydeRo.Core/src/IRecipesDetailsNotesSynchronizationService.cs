/*
 * Starts notes synchronization and returns void, unlike the favorites sync, so callers cannot
 * await completion.
 */
namespace CydeRo.Core
{
    public interface IRecipesDetailsNotesSynchronizationService
    {
        void SynchronizeRecipeDetailsNotes();
    }
}
