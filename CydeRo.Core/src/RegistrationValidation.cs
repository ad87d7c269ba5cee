/*
 * Collects the outcome of each registration form check as a separate flag, so each check can be
 * reported on its own.
 */
namespace CydeRo.Core
{
	public struct RegistrationValidation
	{
        public bool IsEmailValid { get; set; }
        public bool DoPasswordContainsEnoughCharacters { get; set; }
        public bool DoPasswordContainsOneLetter { get; set; }
		public bool DoPasswordContainsOneNumberOrSpecialCharacter { get; set; }
		public bool IsSalutationSelected { get; set; }
		public bool IsFirstNameAvailable { get; set; }
		public bool IsLastNameAvailable { get; set; }
		public bool HasAgreedToTerms { get; set; }

        /// <summary>
        /// True only when all eight checks pass; a single false flag, such as unaccepted terms,
        /// fails the whole registration.
        /// </summary>
        public bool ValidationSuccess
		{
			get
			{
				return IsEmailValid && DoPasswordContainsEnoughCharacters && DoPasswordContainsOneLetter && DoPasswordContainsOneNumberOrSpecialCharacter && IsSalutationSelected && IsFirstNameAvailable && IsLastNameAvailable && HasAgreedToTerms;
			}
		}

		/// <summary>
		/// Every flag is false, which equals default(RegistrationValidation) because bool defaults
		/// to false, so this value always fails ValidationSuccess.
		/// </summary>
		public static RegistrationValidation DefaultValue
		{
			get
			{
				return new RegistrationValidation
				{
					IsEmailValid = false,
					DoPasswordContainsEnoughCharacters = false,
					DoPasswordContainsOneLetter = false,
					DoPasswordContainsOneNumberOrSpecialCharacter = false,
					IsSalutationSelected= false,
					IsFirstNameAvailable = false,
					IsLastNameAvailable = false,
                    HasAgreedToTerms = false,
				};
			}
		}
	}
}
