/*
 * Saves registration form entries to preferences, reads them back as one tuple, and clears them.
 */
using System;
namespace CydeRo.Core
{
    public interface IRegistrationProcessService
    {
        void SaveRegistrationEntriesToPreferences(
            string email,
            RegistrationSalutation salutation,
            string firstName,
            string lastName,
            bool isSubscribedToNewsletter);

        /// <summary>
        /// The tuple's item types follow the save method's parameter order: string,
        /// RegistrationSalutation, string, string, bool.
        /// </summary>
        Tuple<string, RegistrationSalutation, string, string, bool> RetrieveRegistrationEntries();
        void ResetRegistrationPreferences();
    }
}
