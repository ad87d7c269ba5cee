/*
 * Drives the screen where the user enters the emailed code to confirm a registration. Init
 * receives the email and password from the registration screen; each Code edit clears the error
 * flag, rechecks the length and refreshes whether the confirm command may run. Running the command
 * checks connectivity, calls ConfirmRegistration, stores credentials on iOS, and on success writes
 * RegistrationCompletedKey into the data container before closing. RegistrationViewModel later
 * reads that marker on Android to close itself too.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Network.Core.Reachability;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RegistrationConfirmationViewModel : TrackingViewModel
    {
        /// <summary>
        /// A code of 7 or more characters enables confirming; Validate returns false only for codes
        /// longer than 7.
        /// </summary>
        private const int RequiredCodeLength = 7;

        private readonly IAuthenticationProcessService _authenticationProcessService;
		private readonly INMDeviceInfoService _deviceInfoService;
        private readonly INMReachabilityService _reachabilityService;
        private readonly IExceptionReportingService _exceptionReportingService;
		private readonly ICredentialsService _credentialsService;
        private readonly INMDataContainerService _dataContainerService;

        private string _email;
        private string _password;

        private IMvxCommand _registerUserCommand;

        private string _code { get; set; }
        public string Code
        {
            get { return _code; }
            // The error flag is cleared first, and the command is refreshed after Validate because
            // its canExecute reads the Validation just replaced.
            set 
            { 
                _code = value;
                ShouldShowCodeError = false;
                RaisePropertyChanged("Code");
				Validate(Code, isCodeField: true);
                RegisterUserCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _shouldShowCodeError { get; set; }
        public bool ShouldShowCodeError
        {
            get { return _shouldShowCodeError; }
            set
            {
                _shouldShowCodeError = value;
                RaisePropertyChanged("ShouldShowCodeError");
            }
        }

		/// <summary>
		/// Starts from DefaultValue, so RegisterUserCommand cannot run until a long enough code is
		/// typed.
		/// </summary>
		private RegistrationConfirmationValidation _validation = RegistrationConfirmationValidation.DefaultValue;
        public RegistrationConfirmationValidation Validation
        {
            get { return _validation; }
            set
            {
				_validation = value;
				RaisePropertyChanged("Validation");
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

		/// <summary>
		/// Navigation parameter built by RegistrationViewModel once the backend reports the code
		/// email was sent.
		/// </summary>
		public class Input
		{
			public Input()
			{
			}

			public Input(string email, string password)
			{
				Email = email;
				Password = password;
			}

			public string Email { get; private set; }
            public string Password { get; private set; }
		}

		public RegistrationConfirmationViewModel(
            IAuthenticationProcessService authenticationProcessService,
            INMDeviceInfoService deviceInfoService,
            INMReachabilityService reachabilityService,
            IExceptionReportingService exceptionReportingService,
			ICredentialsService credentialsService,
            INMDataContainerService dataContainerService
		)
        {
			_authenticationProcessService = authenticationProcessService;
			_deviceInfoService = deviceInfoService;
			_reachabilityService = reachabilityService;
			_exceptionReportingService = exceptionReportingService;
			_credentialsService = credentialsService;
            _dataContainerService = dataContainerService;
        }

		/// <summary>
		/// Keeps the email for the confirm call; the password is used only for storing credentials
		/// on iOS.
		/// </summary>
		public void Init(Input input)
        {
            _email = input.Email;
			_password = input.Password;
        }

		#region Commands

        public IMvxCommand CloseViewCommand
        {
            get
            {
				// A new command is built on every get; it only closes the view.
				return new MvxCommand(() =>
				{
					CloseView();
				});
            }
        }

        public IMvxCommand RegisterUserCommand
        {
            get
            {
                // Created once and cached, so RaiseCanExecuteChanged in the Code setter reaches
                // the same instance the view is bound to.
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

		#endregion Commands

		/// <summary>
		/// Example: "ABC1234" (7 chars) sets enough-characters true and returns true; "ABC12345"
		/// (8) keeps it true but returns false. For null or empty text the previous
		/// enough-characters flag is carried over unchanged.
		/// </summary>
		public bool Validate(string text = null, bool isCodeField = false)
		{
            //Checks only for text length for fields that don't have other validation prerequisites
            var doesFieldHaveRightCount = true;
            var doesFieldHaveEnoughCharacters = _validation.DoCodeContainsEnoughCharacters;

			if (isCodeField && !string.IsNullOrEmpty(text))
			{
				doesFieldHaveRightCount = text.Length <= RequiredCodeLength;
				doesFieldHaveEnoughCharacters = text.Length >= RequiredCodeLength;
			}

			// Assigning through the property raises the Validation change notification for the
			// view.
			Validation = new RegistrationConfirmationValidation
			{
				DoCodeContainsEnoughCharacters = doesFieldHaveEnoughCharacters,
			};

			return doesFieldHaveRightCount;
		}

		void CloseView()
		{
			// Android closes this view model directly; other platforms dismiss the modal by
			// sending NMCloseModalPresentationHint.
			if (_deviceInfoService.Platform == NMPlatform.Android)
			{
                Close(this);
				return;
			}

			ChangePresentation(new NMCloseModalPresentationHint());
		}

        async Task RegisterUser()
        {
            // Set before any await and cleared in finally, so the loading state ends on every
            // path.
            IsLoading = true;

            // Surrounding whitespace is removed before sending; a null code stays null.
            var code = _code?.Trim();

			try
			{
				await EnsureDeviceIsOnline();
				var successfullyLoggedIn = await _authenticationProcessService.ConfirmRegistration(_email, code);
				// This runs before the result is checked, so on iOS credentials are stored even
				// when confirmation returns false.
				if (_deviceInfoService.Platform == NMPlatform.iOS)
				{
					_credentialsService.StoreCredentials(_email, _password);
				}

				// On false nothing more happens: the view stays open and no code error is shown.
				if (successfullyLoggedIn)
                {
                    // Only the key's presence matters; RegistrationViewModel looks it up with
                    // TryGetData to decide on Android whether to close.
                    _dataContainerService.SaveData(RegistrationViewModel.RegistrationCompletedKey, new object());
                    CloseView();
                    return;
                }
			}
			catch (DeviceOfflineException ex)
			{
				// Offline failures are reported instead of flagging the code, and this catch
				// precedes the general one so it is not swallowed.
				_exceptionReportingService.ReportException(ex, true);
			}
			catch (Exception)
			{
				// Any other failure, including a backend rejection, is shown to the user as a
				// wrong code.
				ShouldShowCodeError = true;
			}
			finally
			{
                IsLoading = false;
			}
        }

		async Task EnsureDeviceIsOnline()
		{
			// Throwing instead of returning routes an offline device into the
			// DeviceOfflineException catch in RegisterUser.
			var isInternetAvailable = await _reachabilityService.IsInternetConnectionAvailableAsync();
			if (!isInternetAvailable)
			{
				throw new DeviceOfflineException();
			}
		}

	}
}
