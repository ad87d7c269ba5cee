/*
 * Persists the in-progress registration form in user preferences so it survives leaving the
 * screen. RegistrationViewModel saves through SaveRegistrationEntriesToPreferences on field edits
 * and reads back through RetrieveRegistrationEntries when its view appears; the salutation is
 * stored as an int and cast back on reading.
 */
using System;

namespace CydeRo.Core
{
    public class RegistrationProcessService : IRegistrationProcessService
    {
		private readonly IUserPreferencesDataService _userPreferencesDataService;

		public RegistrationProcessService(IUserPreferencesDataService userPreferencesDataService)
		{
			_userPreferencesDataService = userPreferencesDataService;
		}

		public void SaveRegistrationEntriesToPreferences(
			string email,
			RegistrationSalutation salutation,
			string firstName,
			string lastName,
			bool isSubscribedToNewsletter
    	)
        {
			_userPreferencesDataService.RegistrationEmail = email;
			// Casting back does not check the value, so a stored int with no matching member is
			// returned as is.
			_userPreferencesDataService.RegistrationSalutation = (int)salutation;
			_userPreferencesDataService.RegistrationFirstName = firstName;
			_userPreferencesDataService.RegistrationLastName = lastName;
			_userPreferencesDataService.RegistrationIsSubscribedToNewsletter = isSubscribedToNewsletter;
        }

        /// <summary>
        /// Tuple order is email, salutation, first name, last name, newsletter; LoadFromPreferences
        /// reads Item1 to Item5 in that order.
        /// </summary>
        public Tuple<string, RegistrationSalutation, string, string, bool> RetrieveRegistrationEntries()
        {
			var email          = _userPreferencesDataService.RegistrationEmail;
			var salutation     = (RegistrationSalutation)_userPreferencesDataService.RegistrationSalutation;
			var firstName      = _userPreferencesDataService.RegistrationFirstName;
			var lastName       = _userPreferencesDataService.RegistrationLastName;
			var isSubscribedToNewsletter = _userPreferencesDataService.RegistrationIsSubscribedToNewsletter;

			return new Tuple<string, RegistrationSalutation, string, string, bool>(
				email, salutation, firstName, lastName, isSubscribedToNewsletter
			);
        }

		/// <summary>
		/// Restores the defaults: empty text fields, no salutation, and newsletter true, which
		/// matches RegistrationViewModel's initial newsletter value.
		/// </summary>
		public void ResetRegistrationPreferences()
		{
			_userPreferencesDataService.RegistrationEmail = null;
			_userPreferencesDataService.RegistrationSalutation = (int)RegistrationSalutation.None;
			_userPreferencesDataService.RegistrationFirstName = null;
			_userPreferencesDataService.RegistrationLastName = null;
			_userPreferencesDataService.RegistrationIsSubscribedToNewsletter = true;
		}
    }
}
