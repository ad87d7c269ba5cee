/*
 * Shows a registration failure from the backend and lets the user close it or ask for a password
 * reset. Init stores the email and passes the result and error text to SetupContent, which fills
 * the header, body and reset flag. ResetPasswordCommand sends the stored email to the
 * authentication service and, on success, leaves through CloseView, the same path CloseViewCommand
 * takes. Init must run before either command, since the email is only set there.
 */
using System;
using System.Linq;
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;

namespace CydeRo.Core
{
    public class RegistrationErrorViewModel : TrackingViewModel
    {
		private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly INMDataContainerService _dataContainerService;

		/// <summary>
		/// Null until Init runs. ResetPasswordCommand sends this value as it is, without trimming.
		/// </summary>
		private string _email;

        /// <summary>
        /// True only for SuggestPasswordReset, which offers the reset option.
        /// </summary>
        private bool _shouldShowCompleteViaEmail;
        public bool ShouldShowCompleteViaEmail 
        {
            get { return _shouldShowCompleteViaEmail; }
            set 
            {
                _shouldShowCompleteViaEmail = value;
                RaisePropertyChanged("ShouldShowCompleteViaEmail");
            }
        }

        /// <summary>
        /// Neither this nor Description raises PropertyChanged. Both are set once by SetupContent
        /// during Init.
        /// </summary>
        public string HeaderTitle { get; set; }

        public string Description { get; set; }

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

		public class Input
		{
			public Input()
			{
			}

            public Input(string email, RegistrationBackendResult result, string errorDescription)
			{
                Email = email;
				Result = result;
				ErrorDescription = errorDescription;
			}

            public string Email { get; private set; }
			public RegistrationBackendResult Result { get; private set; }
			public string ErrorDescription { get; private set; }
		}

		public RegistrationErrorViewModel(IAuthenticationProcessService authenticationProcessService,
										  IExceptionReportingService exceptionReportingService,
										  INMDeviceInfoService deviceInfoService,
                                          INMDataContainerService dataContainerService)
		{
			_authenticationProcessService = authenticationProcessService;
			_exceptionReportingService = exceptionReportingService;
            _deviceInfoService = deviceInfoService;
            _dataContainerService = dataContainerService;
		}

		public void Init(Input input)
        {
            _email = input.Email;
			// The error description must be non-null, because SetupContent splits it.
			SetupContent(input.Result, input.ErrorDescription);
        }

		#region Commands

        /// <summary>
        /// A new command is built on every read, so nothing is cached between bindings.
        /// </summary>
        public IMvxCommand CloseViewCommand
        {
            get
            {
				return new MvxCommand(() =>
				{
					CloseView();
				});
            }
        }

        public IMvxCommand ResetPasswordCommand
        {
            get
            {
				// Also rebuilt on every read. A failed reset is reported and the view stays open.
				// The finally block clears IsLoading on both paths.
				return new MvxAsyncCommand(async () =>
				{
					IsLoading = true;
					try
					{
                        await _authenticationProcessService.ResetPassword(_email);
						CloseView();
					}
					catch (Exception ex)
					{
						_exceptionReportingService.ReportException(ex, true);
					}
					finally
					{
						IsLoading = false;
					}
				});
            }
        }

		#endregion Commands

		/// <summary>
		/// Splits the text at CRLF. With two or more lines, the first becomes the header and the
		/// rest the body. Example: "Title\r\nA\r\nB" gives header "Title" and body "A\r\nB". Empty
		/// lines are dropped.
		/// </summary>
		void SetupContent(RegistrationBackendResult result, string errorDescription)
		{
			// Only ever set to true here. For every other result the flag keeps its default of
			// false.
			if (result == RegistrationBackendResult.SuggestPasswordReset)
            {
                ShouldShowCompleteViaEmail = true;	
            }
			
			var lineBreakString = "\r\n";
			var splittedErrorDescription = errorDescription.Split(new string[] { lineBreakString }, StringSplitOptions.RemoveEmptyEntries);
			// With a single non-empty line the original text is kept unchanged. Example:
			// "Error\r\n" gives no header and the Description "Error\r\n", with the trailing break
			// still there.
			if (splittedErrorDescription.Length > 1)
			{
				HeaderTitle = splittedErrorDescription.First();
                // The remaining lines are joined again with CRLF. Example: "T\r\nA\r\n\r\nB" gives
                // the body "A\r\nB", because the empty line is dropped.
                Description = string.Join(lineBreakString, splittedErrorDescription.Skip(1));
			}
			else
			{
				HeaderTitle = null;
				Description = errorDescription;
			}
		}

        void CloseView()
        {
            if (_deviceInfoService.Platform == NMPlatform.Android)
            {
                // Marks registration as completed so the registration view also closes when it
                // reappears on Android.
                _dataContainerService.SaveData(RegistrationViewModel.RegistrationCompletedKey, new object());
				Close(this);
                return;
            }

            // Off Android no completion marker is saved. Only the modal is dismissed, through the
            // presentation hint.
            ChangePresentation(new NMCloseModalPresentationHint());
        }
    }
}
