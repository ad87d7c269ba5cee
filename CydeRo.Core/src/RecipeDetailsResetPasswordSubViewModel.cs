/*
 * Builds the reset-password content shown in a locked recipe details view: a header with a hotline
 * explanation, an email field and a button. Init must supply the recipe details before
 * CreateViewItems, which reads the header title and keeps the items for GetViewItems, which
 * returns null until then. Both the field's click command and the button run TryResetPassword,
 * which asks the authentication service for a reset, shows the result and, on success, raises
 * NavigateToSubViewModel with the login sub view model type, while StartLoading brackets the
 * request with true and false.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Misc.Core.Url;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeDetailsResetPasswordSubViewModel : IRecipeDetailsSubViewModel
    {
        public event EventHandler<Type> NavigateToSubViewModel;
        public event EventHandler<bool> StartLoading;

        private readonly INMAlertService _alertService;
        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly INMUrlHelperService _urlHelperService;
        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly ITealiumTrackingService _tealiumTrackingService;

        private RecipeDetails _recipeDetails;
        private ResetPasswordTextFieldViewItem _resetPasswordTextFieldViewItem;
        private IList<ViewItem> _viewItems;

        public RecipeDetailsResetPasswordSubViewModel(INMAlertService alertService,
                                                      INMDeviceInfoService deviceInfoService,
                                                      INMUrlHelperService urlHelperService,
                                                      IExceptionReportingService exceptionReportingService,
                                                      IAuthenticationProcessService authenticationProcessService,
                                                      ITealiumTrackingService tealiumTrackingService)
        {
            _alertService = alertService;
            _deviceInfoService = deviceInfoService;
            _urlHelperService = urlHelperService;
            _exceptionReportingService = exceptionReportingService;
            _authenticationProcessService = authenticationProcessService;
            _tealiumTrackingService = tealiumTrackingService;
        }

        public void Init(RecipeDetails recipeDetails)
        {
            _recipeDetails = recipeDetails;
        }

        /// <summary>
        /// Each call builds new items and replaces the email field item, so an email typed into an
        /// earlier one is no longer read.
        /// </summary>
        public IList<ViewItem> CreateViewItems()
        {
            _resetPasswordTextFieldViewItem = new ResetPasswordTextFieldViewItem()
            {
                EmailPlaceholder = NMResources.GetString("RecipeDetailsResetPasswordSubViewEmailPlaceholder"),
                ViewItemClickedCommand = new MvxCommand(async () => { await TryResetPassword(); }),
            };

            _viewItems = new List<ViewItem>() {
                new RecipeDetailsLockedHeaderViewItem()
                {
                    Title = _recipeDetails.RecipeHeader.Title,
                    Text = GetCallHotlineExplanation(),
                    TextClickedCommand = new MvxCommand(() =>
                    {
                        // Runs only while CanCallHotline allows it; the command's can-execute
                        // check reads that property again each time.
                        var url = NMResources.GetString("ResetPasswordHotlineUrl");
                        _urlHelperService.OpenUrl(url);
                    }, () => { return CanCallHotline; })
                },
                _resetPasswordTextFieldViewItem,
                new RecipeDetailsButtonViewItem()
                {
                    ClickCommandTitle = NMResources.GetString("RecipeDetailsResetPasswordSubViewButtonTitle"),
                    ClickCommand = new MvxCommand(async () => { await TryResetPassword(); }),
                }
            };
            return _viewItems;
        }

        public IList<ViewItem> GetViewItems()
        {
            return _viewItems;
        }

        private bool CanCallHotline
        {
            get
            {
                var url = NMResources.GetString("ResetPasswordHotlineUrl");
                return _urlHelperService.CanOpenUrl(url);
            }
        }

        /// <summary>
        /// Android uses its own subtitle resource. When the hotline cannot be opened, the [red] and
        /// [ul] markup tags are stripped, so a text such as "Call [red][ul]us[/ul][/red]" becomes
        /// "Call us" and shows no link styling.
        /// </summary>
        private string GetCallHotlineExplanation()
        {
            var explanation = NMResources.GetString("RecipeDetailsResetPasswordSubViewSubtitle");
            if (_deviceInfoService.Platform == NMPlatform.Android)
            {
                explanation = NMResources.GetString("RecipeDetailsResetPasswordSubViewSubtitleAndroid");
            }

            if (!CanCallHotline)
            {
                explanation = Regex.Replace(explanation, @"\[/?red\]", string.Empty);
                explanation = Regex.Replace(explanation, @"\[/?ul\]", string.Empty);
            }

            return explanation;
        }

        /// <summary>
        /// An empty email shows an alert and returns before any loading state or request.
        /// </summary>
        private async Task TryResetPassword()
        {
            if (string.IsNullOrEmpty(_resetPasswordTextFieldViewItem.Email))
            {
                _alertService.ShowInfoAlert(NMResources.GetString("ResetPasswordEmailRequiredAlertTitle"),
                                            NMResources.GetString("ResetPasswordEmailRequiredAlertMessage"),
                                            "OK");
                return;
            }

            try
            {
                StartLoading?.Invoke(this, true);

                var resetInformation = await _authenticationProcessService.ResetPassword(_resetPasswordTextFieldViewItem.Email);
                // Tracked after every request that returns, before the outcome in the response is
                // checked.
                await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingForgotPasswordAction"), 
                                                               NMResources.GetString("TrackingForgotPassword"), null);
                // A non-null Information counts as success and leads to the login sub view;
                // otherwise the response Message is shown and the view stays.
                if (resetInformation.Information != null)
                {
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("ResetPasswordSuccessfulAlertTitle"), resetInformation.Information, "OK");
                    NavigateToSubViewModel?.Invoke(this, typeof(RecipeDetailsLoginSubViewModel));
                }
                else
                {
                    await _alertService.ShowInfoAlertAsync(NMResources.GetString("ResetPasswordErrorAlertTitle"), resetInformation.Message, "OK");
                }
            }
            catch (Exception e)
            {
                // Any failure, including offline and authentication errors, goes to the exception
                // reporting service instead of being rethrown; the finally then clears the loading
                // state.
                _exceptionReportingService.ReportException(e, true);
            }
            finally
            {
                StartLoading?.Invoke(this, false);
            }
        }
    }

    /// <summary>
    /// Email is read by TryResetPassword; the placeholder is set from resources in CreateViewItems.
    /// </summary>
    public class ResetPasswordTextFieldViewItem: ViewItem
    {
        public string Email { get; set; }

        public string EmailPlaceholder { get; set; }
    }
}
