/*
 * Backs a password-reset screen. Init reads the popup flag, which chooses the title text, and
 * Email and ShouldShowActivityIndicator raise change notifications for the bound view.
 * ResetPasswordCommand checks for an email, calls the authentication service and records a
 * tracking event. It then either shows the result's Information and closes, or shows its Message
 * and stays open. Whether the hotline URL can be opened decides both the explanation text and
 * whether the hotline command can run.
 */
using System;
using System.Text.RegularExpressions;
using MvvmCross.Core.ViewModels;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Misc.Core.Url;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class ResetPasswordViewModel : BBViewModel
	{
		private readonly INMAlertService _alertService;
		private readonly INMUrlHelperService _urlHelperService;
		private readonly IExceptionReportingService _exceptionReportingService;
		private readonly IAuthenticationProcessService _authenticationProcessService;
		private readonly ITealiumTrackingService _tealiumTrackingService;

		private string _email;
		private bool _shouldShowActivityIndicator;

		public ResetPasswordViewModel(INMAlertService alertService,
									  INMUrlHelperService urlHelperService,
									  IExceptionReportingService exceptionReportingService,
									  IAuthenticationProcessService authenticationProcessService,
			                          ITealiumTrackingService tealiumTrackingService)
		{
			_alertService = alertService;
			_urlHelperService = urlHelperService;
			_exceptionReportingService = exceptionReportingService;
			_authenticationProcessService = authenticationProcessService;
			_tealiumTrackingService = tealiumTrackingService;
		}

		public void Init(Input input)
		{
			IsShownAsPopup = input.ShouldShowAsPopup;
		}

		public bool IsShownAsPopup { get; set; }

		public string Title
		{
			get
			{
				return NMResources.GetString(IsShownAsPopup ? "ResetPasswordPopupTitle" : "ResetPasswordTitle");
			}
		}
			
		public string Explanation
		{
			get
			{
				var explanation = NMResources.GetString("ResetPasswordSubtitle");

				if (!CanCallHotline)
				{
					// When the hotline cannot be opened, removes the opening and closing markers
					// the pattern matches and keeps the text between them. For example, "Call
					// [red]us[/red]" becomes "Call us".
					explanation = Regex.Replace(explanation, @"\[/?red\]", "");
				}

				return explanation;
			}
		}

		public string EmailPlaceholder
		{ 
			get
			{
				return NMResources.GetString("ResetPasswordEmailPlaceholder");
			}
		}

		public string Email
		{
			get { return _email; }
			set
			{
				_email = value;
				RaisePropertyChanged(() => Email);
			}
		}

		public string ResetPasswordButtonTitle
		{
			get	
			{
				return NMResources.GetString("ResetPasswordButtonTitle");
			}
		}

		public bool ShouldShowActivityIndicator
		{
			get { return _shouldShowActivityIndicator; }
			set 
			{ 
				_shouldShowActivityIndicator = value;
				RaisePropertyChanged(() => ShouldShowActivityIndicator);
			}
		}

		private bool CanCallHotline
		{
			get
			{ 
				// This is checked again on every read, so it follows what the device can currently
				// open. It also serves as the can-execute check of CallHotlineCommand.
				string hotlineUrl = NMResources.GetString("ResetPasswordHotlineUrl");
				return _urlHelperService.CanOpenUrl(hotlineUrl);
			}
		}

		public IMvxCommand CallHotlineCommand
		{
			get
			{
				// Each read of the property builds a new command instance rather than reusing a
				// stored one.
				return new MvxCommand(
					() =>
					{
						// NOTE: Normally the command can never be executed (button is disabled) when CanCallHotline is false. The url is opened anyway for good measure.
						string hotlineUrl = NMResources.GetString("ResetPasswordHotlineUrl");
						_urlHelperService.OpenUrl(hotlineUrl);
					},
					() =>
					{ 
						return CanCallHotline;
					});
			}
		}

		public IMvxCommand ResetPasswordCommand
		{
			get
			{
				return new MvxCommand(
					async () =>
					{
						// Only null or empty input is rejected here; the text is not checked for
						// being an email. The return happens before the activity indicator is
						// turned on.
						if (string.IsNullOrEmpty(Email))
						{
							_alertService.ShowInfoAlert(NMResources.GetString("ResetPasswordEmailRequiredAlertTitle"),
							                            NMResources.GetString("ResetPasswordEmailRequiredAlertMessage"),
							                            "OK");
							return;
						}

						try
						{
							ShouldShowActivityIndicator = true;

							var resetPasswordResult = await _authenticationProcessService.ResetPassword(Email);

							// Tracking runs after the reset call returns, whichever alert follows.
							// If ResetPassword throws, tracking is skipped.
							await _tealiumTrackingService.TrackEventAction(GetType().Name,
							                                               string.Empty,
							                                               NMResources.GetString("TrackingForgotPasswordAction"),
							                                               NMResources.GetString("TrackingForgotPassword"),
							                                               null);
							// A non-null Information counts as success. The alert is awaited
							// before Close, so the screen closes only after the alert task
							// completes. Otherwise the Message is shown and the screen stays open
							// so the user can try again.
							if (resetPasswordResult.Information != null)
							{
								await _alertService.ShowInfoAlertAsync(NMResources.GetString("ResetPasswordSuccessfulAlertTitle"),
								                                       resetPasswordResult.Information,
								                                       "OK"
								                                      );
								Close(this);
							}
							else
							{
								await _alertService.ShowInfoAlertAsync(NMResources.GetString("ResetPasswordErrorAlertTitle"),
								                                       resetPasswordResult.Message,
								                                       "OK"
								                                      );
							}
						}
						catch (Exception ex)
						{
							// Exceptions from the reset call, the tracking call or either alert
							// are all reported here, and the screen stays open.
							_exceptionReportingService.ReportException(ex, true);
						}
						finally
						{
							// Turns the indicator off on every path that turned it on, including
							// after Close and after an exception.
							ShouldShowActivityIndicator = false;
						}
					});
			}
		}

		public IMvxCommand CloseCommand
		{
			get
			{ 
				return new MvxCommand(
					() =>
					{
						Close(this);
					});
			}
		}

		public class Input
		{
			/// <summary>
			/// This constructor leaves ShouldShowAsPopup false, so the screen uses the non-popup
			/// title.
			/// </summary>
			public Input()
			{
				// Necessary for MvvmCross ParameterValuesBuilder plugin
			}

			public Input(bool shouldShowAsPopup)
			{
				ShouldShowAsPopup = shouldShowAsPopup;
			}

			public bool ShouldShowAsPopup { get; private set; }
		}
	}
}
