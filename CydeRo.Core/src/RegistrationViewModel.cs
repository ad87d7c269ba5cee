/*
 * Backs the registration form. Each field setter stores its value, most revalidate and write the
 * form into preferences, and the combined RegistrationValidation decides whether
 * RegisterUserCommand may run. When the view is about to appear, earlier entries are reloaded
 * through those same setters, and on Android the completion marker left by the confirmation screen
 * is checked. Registering trims the inputs, calls the authentication service, and routes by the
 * backend result to the confirmation screen, an inline email error or an error screen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RegistrationViewModel : TrackingViewModel
    {
        /// <summary>
        /// Written by RegistrationConfirmationViewModel after a successful confirmation and looked
        /// up in HasRegistrationPreviouslyBeenCompletedOnAndroid.
        /// </summary>
        public const string RegistrationCompletedKey = "RegistrationCompletedKey";

        private const int MinimumPasswordCharactersRequired = 8;
        private const int MaximumFirstNameCharactersAllowed = 25;
        private const int MaximumLastNameCharactersAllowed = 35;
        /// <summary>
        /// Sent to the backend in place of the enum value when no salutation is chosen.
        /// </summary>
        private const int NoSalutationId = 10;

        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IWebViewUrlProcessService _webViewUrlProcessService;
        private readonly IRegistrationProcessService _registrationProcessService;
        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly INMDataContainerService _dataContainerService;

        private IMvxCommand _registerUserCommand;

		/// <summary>
		/// Recomputed each time the view is about to appear; true only on Android when the
		/// completion marker is found.
		/// </summary>
		public bool ShouldCloseTheViewModelForAndroidWorkAround
		{
			get;
			private set;
		}
		
        private string _email { get; set; }
        public string Email 
        {
            get { return _email; }
            // Unlike the other text setters this one does not validate; email checks run through
            // Validate with isEmailField, for example when the view appears.
            set { _email = value; RaisePropertyChanged("Email"); SaveToPreferences(); }
        }

        private string _emailErrorDescription { get; set; }
        public string EmailErrorDescription
        {
            get { return _emailErrorDescription; }
            set { _emailErrorDescription = value; RaisePropertyChanged("EmailErrorDescription"); }
        }

        private string _password { get; set; }
        public string Password 
        {
            get { return _password; }
            set { 
                // The password is validated but never passed to SaveToPreferences, so it is not
                // persisted with the other fields.
                _password = value;
                Validate(Password, isPasswordField: true);
                RaisePropertyChanged("Password");
            }
        }

        private RegistrationSalutation _salutation { get; set; }
        public RegistrationSalutation Salutation 
        {
            get { return _salutation; }
            set 
            { 
                _salutation = value;
                // A call with no field flags keeps the text flags and only recomputes salutation
                // and terms.
                Validate();
                RaisePropertyChanged("Salutation");
				SaveToPreferences();
            }
        }
        /// <summary>
        /// A fresh list on every get; UpdateSalutation relies on index 0 None, 1 Mr, 2 Mrs.
        /// </summary>
        public List<RegistrationSalutation> SalutationItems
        {
            get
            {
                return new List<RegistrationSalutation>
                {
                    RegistrationSalutation.None,
                    RegistrationSalutation.Mr,
                    RegistrationSalutation.Mrs,
                };

            }
        }

        private string _firstName { get; set; }
        public string FirstName 
        {
            get { return _firstName; }
            set 
            { 
                _firstName = value;
                Validate(FirstName, isFirstNameField: true);
                RaisePropertyChanged("FirstName"); 
                SaveToPreferences(); 
            }
        }

        private string _lastName { get; set; }
        public string LastName 
        {
            get { return _lastName; }
            set 
            { 
                _lastName = value;
                Validate(LastName, isLastNameField: true);
                RaisePropertyChanged("LastName");
				SaveToPreferences();
            }
        }

        /// <summary>
        /// Starts true, the same default that ResetRegistrationPreferences writes back.
        /// </summary>
        private bool _isSubscribedToNewsletter { get; set; } = true;
        public bool IsSubscribedToNewsletter 
        {
            get { return _isSubscribedToNewsletter; }
            set 
            { 
                _isSubscribedToNewsletter = value;
                RaisePropertyChanged("IsSubscribedToNewsletter");
				SaveToPreferences();
            }
        }

        private bool _hasAgreedToTerms { get; set; }
        public bool HasAgreedToTerms 
        {
            get { return _hasAgreedToTerms; }
            set 
            { 
                _hasAgreedToTerms = value;
                // Terms agreement is validated but not saved, so it has to be given again after
                // reloading.
                Validate();
                RaisePropertyChanged("HasAgreedToTerms");
            }
        }

		private RegistrationValidation _validation = RegistrationValidation.DefaultValue;
		public RegistrationValidation Validation
        {
            get { return _validation; }
            set
            {
				_validation = value;
				RaisePropertyChanged("Validation");
				// Every Validate call passes through here, so the command's enabled state
				// refreshes after each field change; reading the property also creates the command
				// if needed.
				RegisterUserCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isLoading { get; set; }
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

		public RegistrationViewModel(IAuthenticationProcessService authenticationProcessService,
									 IExceptionReportingService exceptionReportingService,
									 IWebViewUrlProcessService webViewUrlProcessService,
									 IRegistrationProcessService registrationProcessService,
									 INMDeviceInfoService deviceInfoService,
		                             INMDataContainerService dataContainerService)
		{
			_authenticationProcessService = authenticationProcessService;
			_exceptionReportingService = exceptionReportingService;
			_webViewUrlProcessService = webViewUrlProcessService;
			_registrationProcessService = registrationProcessService;
            _deviceInfoService = deviceInfoService;
            _dataContainerService = dataContainerService;
		}

		/// <summary>
		/// Order matters: the marker check comes first, then loading runs every setter (which
		/// revalidates and saves again), and only then is a nonempty email validated.
		/// </summary>
		public override void OnViewModelWillAppear()
		{
			base.OnViewModelWillAppear();
			ShouldCloseTheViewModelForAndroidWorkAround = HasRegistrationPreviouslyBeenCompletedOnAndroid();
			LoadFromPreferences();
			if (!string.IsNullOrEmpty(_email))
			{
                Validate(Email, isEmailField: true);
			}
		}

		#region Commands

		public IMvxCommand CloseViewCommand
		{
			get
			{
				return new MvxCommand(() => base.Close(this));
			}
		}

		public IMvxCommand RegisterUserCommand
        {
            get
            {
                // Created once and cached so RaiseCanExecuteChanged from the Validation setter
                // reaches the instance bound to the view.
                if (_registerUserCommand == null)
                {
                    // See https://github.com/MvvmCross/MvvmCross/issues/45 for why we're using async and not await
                    _registerUserCommand = new MvxAsyncCommand(RegisterUser, canExecute: () =>
                    {
                        return Validation.ValidationSuccess;
                    });
                }
                return _registerUserCommand;
            }
        }

		public IMvxCommand OpenTermsCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
					// Fetches the terms URL, then opens WebViewViewModel with the localized terms
					// title.
					var url = await _webViewUrlProcessService.GetUrlForTerms();
                    var input = new WebViewViewModel.Input(NMResources.GetString("RegistrationTermsConditions"), url);
					ShowViewModel<WebViewViewModel>(input);
                });
            }
        }

		public IMvxCommand OpenDataProtectionCommand
        {
            get
            {
                return new MvxCommand(async () =>
				{
					// Same flow as the terms command, using the privacy information URL and title.
					var url = await _webViewUrlProcessService.GetUrlForPrivacyInformation();
                    var input = new WebViewViewModel.Input(NMResources.GetString("RegistrationDataProtection"), url);
					ShowViewModel<WebViewViewModel>(input);
                });
            }
        }

		#endregion Commands

        public void UpdateSalutation(int selectedIndex)
        {
            // selectedIndex must be 0 to 2; any other index makes the list indexer throw
            // ArgumentOutOfRangeException.
            Salutation = SalutationItems[selectedIndex];
        }

		public void UpdateTermsSelection(bool isTermsSelected)
		{
			HasAgreedToTerms = isTermsSelected;
		}

        /// <summary>
        /// Starts from the current flags so only the named field's flags change, while salutation
        /// and terms are always recomputed. The return value reflects only name length limits: a
        /// 26-character first name returns false yet still counts as available, so it does not
        /// block registering.
        /// </summary>
        public bool Validate(string text = null, bool isEmailField = false, bool isPasswordField = false, bool isFirstNameField = false, bool isLastNameField = false)
        {
			//Checks only for text length for fields that don't have other validation prerequisites(email, password)
            var doesFieldHaveRightCount = true;

			var doesEmailHaveValidAdress = _validation.IsEmailValid;
			var doesPasswordContainEnoughCharacters = _validation.DoPasswordContainsEnoughCharacters;
			var doesPasswordContainOneLetter = _validation.DoPasswordContainsOneLetter;
			var doesPasswordContainOneNumberOrSpecialCharacter = _validation.DoPasswordContainsOneNumberOrSpecialCharacter;
			var isFirstNameAvailable = _validation.IsFirstNameAvailable;
			var isLastNameAvailable = _validation.IsLastNameAvailable;

            if (isEmailField)
			{
                // Also sets or clears the message the view shows under the email field.
                doesEmailHaveValidAdress = !string.IsNullOrEmpty(text) && text.IsValidEmail();
                EmailErrorDescription = doesEmailHaveValidAdress ? null : NMResources.GetString("RegistrationEmailFormatErrorMessage");
			}

            if (isPasswordField)
			{
				// Example: "abc1" has length 4, below 8, so the length flag is false whatever the
				// other two checks give.
				doesPasswordContainEnoughCharacters = !string.IsNullOrEmpty(text) && text.Length >= MinimumPasswordCharactersRequired;
                doesPasswordContainOneLetter = !string.IsNullOrEmpty(text) && text.HasLetter();
                doesPasswordContainOneNumberOrSpecialCharacter = !string.IsNullOrEmpty(text) && text.HasNumberOrSpecialCharacters();
			}

			if (isFirstNameField)
			{
                // An empty name marks the field missing, and the length check is skipped for it.
                isFirstNameAvailable = !string.IsNullOrEmpty(text);
				if (!string.IsNullOrEmpty(text))
				{
					doesFieldHaveRightCount = text.Length <= MaximumFirstNameCharactersAllowed;
				}
			}

			if (isLastNameField)
			{
                isLastNameAvailable = !string.IsNullOrEmpty(text);
				if (!string.IsNullOrEmpty(text))
				{
					doesFieldHaveRightCount = text.Length <= MaximumLastNameCharactersAllowed;
				}
			}

			// Replaces the whole struct so the setter raises one notification and refreshes the
			// command.
			Validation = new RegistrationValidation
            {
				IsEmailValid = doesEmailHaveValidAdress,
				DoPasswordContainsEnoughCharacters = doesPasswordContainEnoughCharacters,
				DoPasswordContainsOneLetter = doesPasswordContainOneLetter,
				DoPasswordContainsOneNumberOrSpecialCharacter = doesPasswordContainOneNumberOrSpecialCharacter,
                IsSalutationSelected = Salutation != RegistrationSalutation.None,
				IsFirstNameAvailable = isFirstNameAvailable,
				IsLastNameAvailable = isLastNameAvailable,
				HasAgreedToTerms = _hasAgreedToTerms,
			};

			return doesFieldHaveRightCount;
        }

        async Task RegisterUser()
        {
            IsLoading = true;

            var email = _email?.Trim();
            var password = _password?.Trim();
            // None maps to NoSalutationId; Mr and Mrs are sent as their enum values.
            var salutation = _salutation == RegistrationSalutation.None ? NoSalutationId : (int)_salutation;
			var firstName = _firstName?.Trim();
			var lastName = _lastName?.Trim();

            try
            {
                var userRegistration = await _authenticationProcessService.RegisterUser(email, password, salutation, firstName, lastName, _isSubscribedToNewsletter);
                // The backend's int is cast without checking, so values with no matching member
                // land in the default branch.
                var result = (RegistrationBackendResult)userRegistration.Result;
                switch (result)
                {
                    case RegistrationBackendResult.EmailWithSecurityCodeSent:
                        // Passes the trimmed email and password on so confirmation can use them.
                        var confirmationViewInput = new RegistrationConfirmationViewModel.Input(email, password);
                        ShowViewModel<RegistrationConfirmationViewModel>(confirmationViewInput);
                        break;
                    case RegistrationBackendResult.ShowErrorMessageFromResponse:
                        {
                            // The backend's own message is shown inline under the email field.
                            EmailErrorDescription = userRegistration.Message;
                            break;
                        }
                    default:
					  	{
		                   // Every other result, including unknown values, opens the error screen
		                   // with the email and backend message.
		                   var errorInput = new RegistrationErrorViewModel.Input(email, result, userRegistration.Message);
		                   ShowViewModel<RegistrationErrorViewModel>(errorInput);
		                  	break;
					  	}
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported and the user stays on the form.
                _exceptionReportingService.ReportException(ex, true);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void SaveToPreferences()
        {
            // Null fields are saved as empty strings and every value is trimmed; it runs on each
            // setter call, so every edit is written.
            var email = _email?.Trim() ?? string.Empty;
            var firstName = _firstName?.Trim() ?? string.Empty;
            var lastName = _lastName?.Trim() ?? string.Empty;
			_registrationProcessService.SaveRegistrationEntriesToPreferences(email, _salutation, firstName, lastName, _isSubscribedToNewsletter);
        }

        private void LoadFromPreferences()
        {
			var registrationEntries = _registrationProcessService.RetrieveRegistrationEntries();

			// Each assignment goes through its setter, so the fields are validated and saved one
			// by one; FirstName is validated while LastName still holds its old value.
			Email = registrationEntries.Item1;
			Salutation = registrationEntries.Item2;
			FirstName = registrationEntries.Item3;
			LastName = registrationEntries.Item4;
			IsSubscribedToNewsletter = registrationEntries.Item5;
        }


		bool HasRegistrationPreviouslyBeenCompletedOnAndroid()
		{
			// Outside Android this always returns false, so the close workaround never applies
			// there.
			if (_deviceInfoService.Platform != NMPlatform.Android)
			{
				return false;
			}

			object registrationCompletedAnyData;
			// Returns true only when data stored under RegistrationCompletedKey is found in the
			// container.
			var dataForRegistrationCompletedHasBeenFound = _dataContainerService.TryGetData(RegistrationCompletedKey, true, out registrationCompletedAnyData);
			if (dataForRegistrationCompletedHasBeenFound)
			{
				return true;
			}

			return false;
		}
    }
}
