/*
 * Supplies the view items for a recipe whose details are locked behind a subscription: a header
 * with the recipe title and a message, plus an item carrying two commands. Both commands check
 * login state first. Logged-in users go to the subscription purchase screen, and others go to a
 * platform-specific login screen. Init must run before CreateViewItems, because the header reads
 * the stored recipe details.
 */
using System;
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using QuasaDex.Core.Core;
using System.Collections.Generic;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeDetailsSubscriptionSubViewModel : MvxNavigatingObject, IRecipeDetailsSubViewModel
    {
        private readonly IWebViewUrlProcessService _webViewUrlProcessService;
        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly ISubscriptionProcessService _subscriptionProcessService;
        private readonly QuasaDex.Misc.Core.Device.INMDeviceInfoService _deviceInfoService;

		private string MvxTraceTag { get { return "RecipeDetailsSubscriptionSubViewModel"; } }

		private RecipeDetails _recipeDetails;
        private SubscriptionType _subscription;

        public RecipeDetailsSubscriptionSubViewModel(IWebViewUrlProcessService webViewUrlProcessService,
                                                     IExceptionReportingService exceptionReportingService,
                                                     IAuthenticationProcessService authenticationProcessService,
                                                     ISubscriptionProcessService subscriptionProcessService,
                                                     QuasaDex.Misc.Core.Device.INMDeviceInfoService deviceInfoService)
        {
            _webViewUrlProcessService = webViewUrlProcessService;
            _exceptionReportingService = exceptionReportingService;
            _authenticationProcessService = authenticationProcessService;
            _subscriptionProcessService = subscriptionProcessService;
            _deviceInfoService = deviceInfoService;
        }

        /// <summary>
        /// Only stores the details. The returned task is already completed, so awaiting it waits on
        /// nothing.
        /// </summary>
        public Task Init(RecipeDetails recipeDetails)
        {
            _recipeDetails = recipeDetails;

            return Task.FromResult(true);
        }

		public event EventHandler<Type> NavigateToSubViewModel;
        public event EventHandler<bool> StartLoading;

        #region View bindings

        /// <summary>
        /// Setting it raises PropertyChanged so bound views update.
        /// </summary>
        public SubscriptionType Subscription { 
			get { return _subscription; }
			set
			{
				_subscription = value;
				RaisePropertyChanged(() => Subscription);
			}
		}

		#endregion

		/// <summary>
		/// Builds a fresh list on each call. The commands inside capture this instance, so taps
		/// route back to the handlers below.
		/// </summary>
		public IList<ViewItem> CreateViewItems()
        {
			var viewItems = new List<ViewItem>
			{
				new RecipeDetailsLockedHeaderViewItem()
				{
					Title = _recipeDetails.RecipeHeader.Title,
					Text = NMResources.GetString("RecipeDetailsSubscriptionSubViewMessage")
				},
				new RecipeDetailsSubscriptionViewItem()
				{
					TrySubscriptionClickedCommand = new MvxAsyncCommand(() => TrySubscriptionClicked()),
					HaveSubscriptionClickedCommand = new MvxAsyncCommand(() => HaveSubscriptionClicked()),
				}
			};

            return viewItems;
        }

        /// <summary>
        /// Logged-in users reach BuySubscriptionViewModel directly. Otherwise iOS shows
        /// LoginViewModel and every other platform shows LoginHostingViewModel, each given the same
        /// Input(false, true) arguments.
        /// </summary>
        private async Task TrySubscriptionClicked()
        {
            var isLoggedIn = await _authenticationProcessService.IsUserLoggedIn();

			if (isLoggedIn)
			{
				ShowViewModel<BuySubscriptionViewModel>();
			}
			else
			{
				if (_deviceInfoService.Platform == QuasaDex.Misc.Core.NMPlatform.iOS)
				{
					ShowViewModel<LoginViewModel>(new LoginViewModel.Input(false, true));
                }
				else
				{
					ShowViewModel<LoginHostingViewModel>(new LoginHostingViewModel.Input(false, true));
				}
			}
        }

        /// <summary>
        /// Same branches and destinations as TrySubscriptionClicked, so the two buttons differ only
        /// in their captions.
        /// </summary>
        private async Task HaveSubscriptionClicked()
        {
			var isLoggedIn = await _authenticationProcessService.IsUserLoggedIn();

			if (isLoggedIn)
			{
				ShowViewModel<BuySubscriptionViewModel>();
			}
			else
			{
				if (_deviceInfoService.Platform == QuasaDex.Misc.Core.NMPlatform.iOS)
				{
					ShowViewModel<LoginViewModel>(new LoginViewModel.Input(false, true));
				}
				else
				{
					ShowViewModel<LoginHostingViewModel>(new LoginHostingViewModel.Input(false, true));
				}
			}
        }
    }

    /// <summary>
    /// Button model for the subscription prompt. Both captions are looked up from resources on
    /// every read, and the commands are assigned by CreateViewItems rather than by the item itself.
    /// </summary>
    public class RecipeDetailsSubscriptionViewItem : ViewItem
    {
        public string TrySubscriptionText
        {
            get
            {
                return NMResources.GetString("TrySubscription");
            }
        }

        public string HaveSubscriptionText
        {
            get
            {
                return NMResources.GetString("HaveSubscription");
            }
        }

		public IMvxCommand TrySubscriptionClickedCommand
		{
			get;
			set;
		}

		public IMvxCommand HaveSubscriptionClickedCommand
		{
			get;
			set;
		}
    }
}
