/*
 * Backs the recipe scanner screen: while visible, it runs the scan service, collects detected
 * recipes as removable items and toggles an error flag from the service's error events. Appearing
 * subscribes to connectivity changes and starts the scan; disappearing reverses both and sets
 * _didDisappear, which the close loop waits for. Finishing marks every collected recipe as a
 * favorite and announces the user update. It then opens that recipe's details when exactly one was
 * collected, or just closes. On iOS, losing the connection stops the scan and closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Network.Core.Reachability;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class ScanRecipeViewModel : TrackingViewModel
    {
        private readonly IRecipeProcessService _recipeProcessService;
        private readonly IRecipeScanProcessService _scanRecipeProcessService;
        private readonly INMDataContainerService _dataContainerService;
        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly INMReachabilityService _reachabilityService;
        private readonly IExceptionReportingService _exceptionReportingService;

        private bool _shouldShowError;
        /// <summary>
        /// Volatile because the close loop polls it across awaits while the lifecycle methods set
        /// it.
        /// </summary>
        private volatile bool _didDisappear;

        public ScanRecipeViewModel(INMDataContainerService dataContainerService, IRecipeProcessService recipeProcessService, IRecipeScanProcessService scanRecipeProcessService, INMDeviceInfoService deviceInfoService, INMReachabilityService reachabilityService, IExceptionReportingService exceptionReportingService)
        {
            _dataContainerService = dataContainerService;
            _recipeProcessService = recipeProcessService;
            _scanRecipeProcessService = scanRecipeProcessService;
            _deviceInfoService = deviceInfoService;
            _reachabilityService = reachabilityService;
            _exceptionReportingService = exceptionReportingService;

            ViewItems = new MvxObservableCollection<RecipeScanResultViewItem>();
        }
        #region Lifecycle
        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();

            // Cleared on every appearance; the close loop keeps running while it is false.
            _didDisappear = false;
            _reachabilityService.InternetConnectionAvailabilityChanged += _reachabilityService_InternetConnectionAvailabilityChanged;
            StartScan();
            TrackScannerStarted();
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();

            StopScan();
            TrackScannerClosed();
            _reachabilityService.InternetConnectionAvailabilityChanged -= _reachabilityService_InternetConnectionAvailabilityChanged;
            _didDisappear = true;
        }
        #endregion

        #region Setup
        public override string Title
        {
            get
            {
                return NMResources.GetString("CookbookScannerTitle");
            }
        }
        #endregion

        #region Properties
        public string FinishButtonTitle
        {
            get
            {
                return NMResources.GetString("CommonFinish");
            }
        }

        public string CancelButtonTitle
        {
            get
            {
                return NMResources.GetString("CommonCancel");
            }
        }

        public string ScanErrorText
        {
            get
            {
                return NMResources.GetString("ScanErrorText");
            }
        }

        public string ScanHintText
        {
            get
            {
                return NMResources.GetString("ScanHintText");
            }
        }

        public object ScrollToFirstItem
        {
            get
            {
                // A new object on every read means each raised change carries a fresh value, which
                // a view can use as a signal to scroll.
                return new object();
            }
        }

        public override ContentState ContentState
        {
            get
            {
                return base.ContentState;
            }
            set
            {
                base.ContentState = value;
                // HasContent is derived from ContentState, so its binding must be notified
                // whenever the state is set.
                RaisePropertyChanged(() => HasContent);
            }
        }

        public bool HasContent
        {
            get
            {
                return ContentState == ContentState.HasContent;
            }
        }

        public bool ShouldShowError
        {
            get
            {
                return _shouldShowError;
            }
            set
            {
                _shouldShowError = value;
                RaisePropertyChanged(() => ShouldShowError);
            }
        }

        public MvxObservableCollection<RecipeScanResultViewItem> ViewItems { get; private set; }
        #endregion

        #region Commands
        public IMvxCommand RemoveItemCommand
        {
            get
            {
                // Each read builds a new command; a view item keeps the instance it was given at
                // insertion.
                return new MvxCommand<RecipeScanResultViewItem>(RemoveItem);
            }
        }

        public IMvxCommand SaveAndCloseCommand
        {
            get
            {
                return new MvxAsyncCommand(SaveAndClose);
            }
        }

        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() => Close(this));
            }
        }
        #endregion

        #region Data handling
        private void _reachabilityService_InternetConnectionAvailabilityChanged(object sender, bool e)
        {
#pragma warning disable 4014
            // The event handler cannot await, so the task is started and left running and the
            // warning is suppressed; its exceptions are not observed here.
            _reachabilityService_InternetConnectionAvailabilityChangedAsync(sender, e);
#pragma warning restore 4014
        }

        private async Task _reachabilityService_InternetConnectionAvailabilityChangedAsync(object sender, bool e)
        {
            // Only loss of connection is handled; regaining it does nothing.
            if (!e)
            {
                if (_deviceInfoService.Platform == NMPlatform.iOS)
                {
                    // On iOS the scan stops before the report, so no more detections arrive while
                    // the screen closes.
                    StopScan();
                }

                await _exceptionReportingService.ReportExceptionAsync(new InternetConnectionNotAvailableForRecipeScannerException());

                if (_deviceInfoService.Platform == NMPlatform.iOS)
                {
                    // Close is called again every 250 ms until OnViewModelWillDisappear sets
                    // _didDisappear; the loop ends only then.
                    await TriggerCloseWithDelayUntilDisappeared();
                }
            }
        }

        private async Task TriggerCloseWithDelayUntilDisappeared()
        {
            while (!_didDisappear)
            {
                Close(this);
                await Task.Delay(250);
            }
        }

        private void StartScan()
        {
            // Handlers are attached before StartScan because it raises ErrorStateChanged
            // synchronously through DismissError; if they were attached later, that initial
            // cleared state would be missed.
            _scanRecipeProcessService.ErrorStateChanged += _scanRecipeProcessService_ErrorStateChanged;
            _scanRecipeProcessService.SomethingDetected += _scanRecipeProcessService_SomethingDetected;
            _scanRecipeProcessService.StartScan();
        }

        private void StopScan()
        {
            // Detaching before stopping means nothing raised during StopScan reaches this view
            // model, and pairing it with StartScan keeps handlers from piling up across
            // appearances.
            _scanRecipeProcessService.ErrorStateChanged -= _scanRecipeProcessService_ErrorStateChanged;
            _scanRecipeProcessService.SomethingDetected -= _scanRecipeProcessService_SomethingDetected;
            _scanRecipeProcessService.StopScan();
        }

        private void _scanRecipeProcessService_SomethingDetected(object obj, SomethingDetectedEventArgs eventArgs)
        {
            // Recipes already listed are skipped by Id, so rescanning the same page adds nothing.
            List<string> currentScannedRecipeIds = ViewItems.Select(x => x.RecipeId).ToList();
            List<Recipe> recipesToBeAdded = eventArgs.Recipes.Where(x => !currentScannedRecipeIds.Contains(x.Id)).ToList();

            foreach (Recipe recipe in recipesToBeAdded)
            {
                // Inserting at index 0 keeps the newest scan first: with new recipes A then B, the
                // list begins B, A.
                ViewItems.Insert(0, new RecipeScanResultViewItem(recipe, RemoveItemCommand));
                TrackScannedSuccessfully(recipe.Name);
            }

            // ContentState and the scroll signal change only when something was added.
            if (recipesToBeAdded.Count > 0)
            {
                UpdateContentStateIfNecessary();
            }
        }

        private void _scanRecipeProcessService_ErrorStateChanged(object obj, ErrorStateChangedEventArgs eventArgs)
        {
            ShouldShowError = eventArgs.ErrorState;
        }

        private void RemoveItem(RecipeScanResultViewItem viewItem)
        {
            ViewItems?.Remove(viewItem);
            // Recomputed even when the item was not in the list.
            UpdateContentStateIfNecessary();
        }

        private async Task SaveAndClose()
        {
            // Scanning stops first, so no new items arrive while the collected list is being
            // saved.
            StopScan();

            // A copied list, so the loop below iterates a fixed set even if ViewItems changes
            // during the awaits.
            List<Recipe> recipes = ViewItems.Select(x => x.Recipe).ToList();

            foreach (Recipe recipe in recipes)
            {
                recipe.IsFavorite = true;
                // Recipes are updated one at a time, each awaited, and a tracking event is sent
                // for each recipe.
                await _recipeProcessService.UpdateRecipesFavoriteState(recipe);
                TrackRecipesAddedToFavorites();
            }

            Messenger.Publish(new UserUpdatedMessage(this, true), NMMessageDeliveryType.Immediately);

            // Exactly one recipe opens its details; zero or several just close the scanner.
            if (recipes?.Count == 1)
            {
                // The recipe goes into the data container, and the value SaveData returns is what
                // travels in the request bundle.
                RecipeDetailsViewModel.Input input = new RecipeDetailsViewModel.Input(_dataContainerService.SaveData(recipes[0]));
                MvxViewModelRequest request = new MvxViewModelRequest(typeof(RecipeDetailsViewModel), new MvxBundle(input.ToSimplePropertyDictionary()), null, null);

                if (_deviceInfoService.Platform == NMPlatform.iOS)
                {
                    // On iOS, a single presentation hint carrying the request replaces the
                    // separate show and close calls used on other platforms.
                    ChangePresentation(new NMCloseModalToRootPresentationHint(request));
                }
                else
                {
                    Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
                    Close(this);
                }
            }
            else
            {
                Close(this);
            }
        }

        private void UpdateContentStateIfNecessary()
        {
            // An empty list yields HasNoContent, which also updates HasContent through the
            // ContentState setter.
            ContentState = ViewItems.Count > 0 ? ContentState.HasContent : ContentState.HasNoContent;
            RaisePropertyChanged(() => ScrollToFirstItem);
        }
        #endregion

        #region Tracking
        private void TrackScannerStarted()
        {
            // Each tracking call sends the class name, an empty second argument and localized
            // action and label texts.
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingScannerEventAction"), NMResources.GetString("TrackingScannerStartedEventLabel"));
        }

        private void TrackScannerClosed()
        {
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingScannerEventAction"), NMResources.GetString("TrackingScannerClosedEventLabel"));
        }

        private void TrackRecipesAddedToFavorites()
        {
            _adjustTrackingService.TrackRecipeFavorited();
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingScannerEventAction"), NMResources.GetString("TrackingScannerAddedToFavoritesEventLabel"));
        }

        private void TrackScannedSuccessfully(string recipeName)
        {
            // The label resource is a format string filled in with the recipe name.
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingScannerEventAction"), string.Format(NMResources.GetString("TrackingScannerScannedSuccessfullyEventLabel"), recipeName));
        }
        #endregion
    }
}
