/*
 * Lists languages, reports the selected one and changes it. It offers a synchronous initializer
 * and both awaitable and blocking reads of the selection.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface ILanguageProcessService
    {
        void InitializeSelectedLanguage();

        Task<IList<Language>> GetLanguages();

        Task<Language> GetSelectedLanguage();
        /// <summary>
        /// The blocking counterpart of GetSelectedLanguage, returning a Language directly instead
        /// of a Task.
        /// </summary>
        Language GetSelectedLanguageBlocking();

        Task SelectLanguage(Language language);
    }
}
