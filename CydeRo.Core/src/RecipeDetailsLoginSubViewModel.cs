/*
 * Login form shown inside the recipe details. CreateViewItems builds a header, a credentials item
 * and several link rows, and their commands call back into this class. Init must run first because
 * the header reads the recipe title. CreateViewItems must run before IsUsernameOrPasswordEmpty or
 * TryLogin, because both read the credentials item it creates. TryLogin checks connectivity and
 * empty input, authenticates, signals loading through StartLoading, then may open a gluten-free
 * confirmation. Each login outcome and each register click is sent to tracking.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Network.Core.Reachability;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class RecipeDetailsLoginSubViewModel : MvxNavigatingObject, IRecipeDetailsSubViewModel
	{
		private readonly INMDeviceInfoService _deviceInfoService;
		private readonly INMAlertService _alertService;
		private readonly INMReachabilityService _reachabilityService;
		private readonly IExceptionReportingService _exceptionReportingService;
		private readonly IAuthenticationProcessService _authenticationProcessService;
		private readonly IAdjustTrackingService _adjustTrackingService;
		private readonly ITealiumTrackingService _tealiumTrackingService;
		private readonly IWebViewUrlProcessService _webViewUrlProcessService;

		private RecipeDetails _recipeDetails;
		/// <summary>
		/// Created by CreateViewItems and kept so TryLogin reads what was typed into the same
		/// instance placed in the returned list.
		/// </summary>
		private UsernamePasswordTextFieldViewItem _usernamePasswordTextFieldViewItem;

		/// <summary>
		/// Raised with a sub view model type; here only the reset-password one is sent.
		/// </summary>
		public event EventHandler<Type> NavigateToSubViewModel;
		/// <summary>
		/// Raised with true before authentication and with false afterwards, whether it succeeded
		/// or threw.
		/// </summary>
		public event EventHandler<bool> StartLoading;

		public RecipeDetailsLoginSubViewModel(INMDeviceInfoService deviceInfoService, INMAlertService alertService, INMReachabilityService reachabilityService, IExceptionReportingService exceptionReportingService, IAuthenticationProcessService authenticationProcessService, IAdjustTrackingService adjustTrackingService, ITealiumTrackingService tealiumTrackingService, IWebViewUrlProcessService webViewUrlProcessService)
		{
			_deviceInfoService = deviceInfoService;
			_alertService = alertService;
			_reachabilityService = reachabilityService;
			_exceptionReportingService = exceptionReportingService;
			_authenticationProcessService = authenticationProcessService;
			_adjustTrackingService = adjustTrackingService;
			_tealiumTrackingService = tealiumTrackingService;
			_webViewUrlProcessService = webViewUrlProcessService;
		}

		/// <summary>
		/// Must be called before CreateViewItems, which reads RecipeHeader.Title from this value.
		/// </summary>
		public void Init(RecipeDetails recipeDetails)
		{
			_recipeDetails = recipeDetails;
		}

		public IList<ViewItem> CreateViewItems()
		{
			// The credentials item's click always calls TryLogin; a separate login button is also
			// added for Android or iOS below.
			_usernamePasswordTextFieldViewItem = new UsernamePasswordTextFieldViewItem
			{
				UsernamePlaceholder = NMResources.GetString("CommonEMail"),
				PasswordPlaceholder = NMResources.GetString("CommonPassword"),
				ViewItemClickedCommand = new MvxAsyncCommand(async () => await TryLogin()),
				ForgotPasswordHintTitle = NMResources.GetString("RecipeDetailsForgotPasswordHintTitle"),
			};

			var noSubViewItem = new TextButtonWithPrefixViewItem
			{
				Prefix = NMResources.GetString("RecipeDetailsLoginSubViewNoSubscriptionPrefix"),
				LinkTitle = NMResources.GetString("RecipeDetailsLoginSubViewNoSubscriptionLinkTitle"),
				ViewItemClickedCommand = new MvxAsyncCommand(OnInactiveSubscriptionClicked)
			};

			// On Android the login button sits inside the no-subscription row. On iOS it is a
			// separate button item placed right after the credentials instead.
			if (_deviceInfoService.Platform == NMPlatform.Android)
			{
				noSubViewItem.HasButton = true;
				noSubViewItem.ButtonTitle = NMResources.GetString("RecipeDetailsLoginSubViewLoginButtonTitle");
				noSubViewItem.ButtonCommand = new MvxAsyncCommand(async () => await TryLogin());
			}

			// Final order: locked header, credentials, iOS button if present, forgot password,
			// register, then the no-subscription row.
			var viewItems = new List<ViewItem>
			{
				new RecipeDetailsLockedHeaderViewItem
				{
					Title = _recipeDetails.RecipeHeader.Title,
					Text = NMResources.GetString("RecipeDetailsLoginSubViewSubtitle")
				},

				_usernamePasswordTextFieldViewItem
			};

			if (_deviceInfoService.Platform == NMPlatform.Ios)
			{
				viewItems.Add(new RecipeDetailsButtonViewItem
				{
					ClickCommandTitle = NMResources.GetString("RecipeDetailsLoginSubViewLoginButtonTitle"),
					ClickCommand = new MvxAsyncCommand(async () => await TryLogin())
				});
			}

			viewItems.Add(new TextButtonWithPrefixViewItem
			{
				Prefix = string.Empty,
				LinkTitle = NMResources.GetString("CommonForgotPassword"),
				ViewItemClickedCommand = new MvxCommand(OnResetPasswordClicked)
			});

			viewItems.Add(new TextButtonWithPrefixViewItem
			{
				Prefix = NMResources.GetString("RecipeDetailsLoginSubViewNoBBAcountPrefix"),
				LinkTitle = NMResources.GetString("RecipeDetailsLoginSubViewNoBBAcountLinkTitle"),
				ViewItemClickedCommand = new MvxAsyncCommand(OnRegisterClicked)
			});

			viewItems.Add(noSubViewItem);

			return viewItems;
		}

		/// <summary>
		/// Null or empty counts as empty, but whitespace-only input does not. This throws if
		/// CreateViewItems has not run yet, because the field is still null.
		/// </summary>
		public bool IsUsernameOrPasswordEmpty => string.IsNullOrEmpty(_usernamePasswordTextFieldViewItem.Username) || string.IsNullOrEmpty(_usernamePasswordTextFieldViewItem.Password);

		private void OnResetPasswordClicked()
		{
			// Does not navigate itself; the switch happens only if something subscribes to the
			// event.
			NavigateToSubViewModel?.Invoke(this, typeof(RecipeDetailsResetPasswordSubViewModel));
		}

		/// <summary>
		/// Fetches the info URL asynchronously and then opens it in a web view. A failure in either
		/// step is reported instead of thrown.
		/// </summary>
		private async Task OnInactiveSubscriptionClicked()
		{
			try
			{
				var urlForMoreInformation = await _webViewUrlProcessService.GetUrlForMoreInformationOnSubscriptionWhenLoggedOut();
				var input = new WebViewViewModel.Input(NMResources.GetString("RecipeDetailsLoginSubViewNoSubscriptionWebsiteTitle"), urlForMoreInformation);
				ShowViewModel<WebViewViewModel>(input);
			}
			catch (Exception ex)
			{
				_exceptionReportingService.ReportException(ex);
			}
		}

		private async Task OnRegisterClicked()
		{
			try
			{
				// Navigation happens first, so if ShowViewModel throws, the registration is not
				// tracked.
				ShowViewModel<RegistrationViewModel>();

				await TrackRegister();
			}
			catch (Exception ex)
			{
				_exceptionReportingService.ReportException(ex);
			}
		}

		/// <summary>
		/// Connectivity is checked before input, so with no connection and empty fields only the
		/// connection alert appears. Each early exit still tracks a failed login.
		/// </summary>
		private async Task TryLogin()
		{
			if (!await _reachabilityService.IsInternetConnectionAvailableAsync())
			{
				_alertService.ShowInfoAlert(NMResources.GetString("LoginMissingInternetConnectionAlertTitle"), NMResources.GetString("LoginMissingInternetConnectionAlertMessage"), "OK");
				await TrackLoginFailed();
				return;
			}

			if (IsUsernameOrPasswordEmpty)
			{
				_alertService.ShowInfoAlert(NMResources.GetString("LoginUsernameAndPasswordEmptyAlertTitle"), NMResources.GetString("LoginUsernameAndPasswordEmptyAlertMessage"), "OK");
				await TrackLoginFailed();
				return;
			}

			try
			{
				// Because false is raised in both the success path and the catch path, the loading
				// state is cleared even when authentication throws.
				StartLoading?.Invoke(this, true);
				
				await _authenticationProcessService.AuthenticateUser(_usernamePasswordTextFieldViewItem.Username, _usernamePasswordTextFieldViewItem.Password);

				StartLoading?.Invoke(this, false);

				// This call is async void and not awaited, so TrackLoginSucceeded runs without
				// waiting for the subscription lookups.
				OpenRecipeConfirmation();

				await TrackLoginSucceeded();
			}
			catch (Exception ex)
			{
				_exceptionReportingService.ReportException(ex);

				StartLoading?.Invoke(this, false);

				await TrackLoginFailed();
			}
		}

		/// <summary>
		/// Resolves the subscription service from the container at call time. Only a Glutenfree
		/// subscription shows a confirmation; the gluten-free-only flag picks which of the two
		/// confirmations opens. Any other type shows nothing.
		/// </summary>
		private async void OpenRecipeConfirmation()
		{
			var subscriptionProcessService = Mvx.Resolve<ISubscriptionProcessService>();

			var subscriptionType = await subscriptionProcessService.GetSubscriptionType();
			var isGlutenFreeOnly = await subscriptionProcessService.IsGlutenFreeOnlySubscription();

			if (subscriptionType == SubscriptionType.Glutenfree)
			{
				var confirmationIdentifier = isGlutenFreeOnly ? ConfirmationIdentifier.GluttenFreeConformation : ConfirmationIdentifier.GluttenFreeConformationToAllRecipes;

				ShowViewModel<CustomConfirmationViewModel>(new CustomConfirmationViewModel.Input(confirmationIdentifier));
			}
		}

		/// <summary>
		/// The Adjust call is synchronous; the Tealium event is awaited and reports the
		/// registration as opened.
		/// </summary>
		private async Task TrackRegister()
		{
			_adjustTrackingService.TrackRegister();

			await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingRegistrationAction"), NMResources.GetString("TrackingOpened"));
		}

		private async Task TrackLoginSucceeded()
		{
			await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingLoginAction"), NMResources.GetString("TrackingLoginSucceeded"));
		}

		/// <summary>
		/// Uses the same login action as TrackLoginSucceeded and differs only in the result label.
		/// </summary>
		private async Task TrackLoginFailed()
		{
			await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingLoginAction"), NMResources.GetString("TrackingLoginFailed"));
		}
	}
}
