/*
 * Holds the confirmation-code check; ValidationSuccess mirrors DoCodeContainsEnoughCharacters, and
 * DefaultValue starts false, so the confirm command begins disabled.
 */
namespace CydeRo.Core
{
    public struct RegistrationConfirmationValidation
    {
        public bool DoCodeContainsEnoughCharacters { get; set; }

		public bool ValidationSuccess
		{
			get
			{
				return DoCodeContainsEnoughCharacters;
			}
		}

		public static RegistrationConfirmationValidation DefaultValue
		{
			get
			{
				return new RegistrationConfirmationValidation()
				{
					DoCodeContainsEnoughCharacters = false,
				};
			}
		}

	}
}
