/*
 * Loads a recipe's details and shows one of several sub-view models (unlocked, login, reset
 * password or subscription), chosen by whether the recipe's details may be accessed and whether
 * the user is logged in. Init takes the recipe from a data container. Start, and each later
 * reappearance, runs LoadAndUpdateIfNecessary: it refreshes the recipe, does a full reload when
 * the username differs from the one seen last time, and otherwise swaps the sub-view model only
 * when it no longer fits the access and login state. The view items form two sections: section 0
 * holds the header, whose height is the available content height minus the title cell's height,
 * and section 1 holds the cells built by the current sub-view model. The view model listens to
 * sub-view model events and to authentication-refreshed messages only while they are attached or
 * the view is visible.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Core.Core;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Resources.Core;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    /// <summary>
    /// After content has loaded, LoadDataAndInitialize reports a screen view through
    /// _tealiumTrackingService, using this class's type name, Title and GetExtraParams.
    /// </summary>
    public class RecipeDetailsViewModel : TrackingViewModel
    {
        // services
        private readonly IMvxMessenger _messenger;
        private readonly IRecipeDetailsProcessService _recipeDetailsProcessService;
        private readonly IRecipeProcessService _recipeProcessService;
        private readonly INMDataContainerService _dataContainerService;
        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly IViewItemHeightCalculatorService _viewItemHeightCalculatorService;
        private readonly IRatingProcessService _ratingProcessService;
        private readonly IWebViewUrlProcessService _webViewUrlProcessService;

        // data
        private Recipe _recipe;
        private RecipeDetails _recipeDetails;
        private IRecipeDetailsSubViewModel _subViewModel;
        /// <summary>
        /// Only ever set to true here. ShouldShowOfflineHint also needs ContentState to be
        /// NoContent, so after a successful retry the hint hides through ContentState alone.
        /// </summary>
        private bool _deviceOfflineExceptionOccurred;
        /// <summary>
        /// Captured when the view disappears. UpdateSubViewModelIfNecessary compares it with the
        /// freshly loaded IsFavorite, so a favorite change made elsewhere rebuilds the items.
        /// </summary>
        private bool _wasRecipeMarkedFavoriteOnDisappearing;
        /// <summary>
        /// A non-null token means the messenger subscription is active. This keeps subscribing and
        /// unsubscribing idempotent across repeated appear and disappear calls.
        /// </summary>
        private MvxSubscriptionToken _userAuthenticationRefreshedToken;
        /// <summary>
        /// Starts as null, so on the first load any non-null current username counts as a user
        /// change and causes a full load.
        /// </summary>
        private string _usernameOnLastAppearance;
        private int _availableContentHeight;
        private int _titleViewItemHeight;
        /// <summary>
        /// Always holds exactly two sections once InitializeViewItems has run. Index 0 is the
        /// header section and index 1 holds the sub-view model's cells; code below indexes both
        /// directly.
        /// </summary>
        private IList<NMListSectionViewItem<ViewItem, RecipeDetailsHeaderViewItem>> _viewItems;

        // properties
        private bool _isFirstLoad = true;
        private bool _shouldShowActivityIndicator;
        private bool _shouldShowLoginHelpButton = false;
        private bool _isUserLoggedIn = false;
        private Type _subViewModelType;

        /// <summary>
        /// Only stores the injected services; loading begins in Start.
        /// </summary>
        public RecipeDetailsViewModel(
            IMvxMessenger messenger,
            IRecipeDetailsProcessService recipeDetailsProcessService,
            IRecipeProcessService recipeProcessService,
            IExceptionReportingService exceptionReportingService,
            INMDataContainerService dataContainerService,
            IAuthenticationProcessService authenticationProcessService,
            IViewItemHeightCalculatorService viewItemHeightCalculatorService,
            IRatingProcessService ratingProcessService,
            IWebViewUrlProcessService webViewUrlProcessService)
        {
            _messenger = messenger;
            _recipeDetailsProcessService = recipeDetailsProcessService;
            _recipeProcessService = recipeProcessService;
            _exceptionReportingService = exceptionReportingService;
            _dataContainerService = dataContainerService;
            _authenticationProcessService = authenticationProcessService;
            _viewItemHeightCalculatorService = viewItemHeightCalculatorService;
            _ratingProcessService = ratingProcessService;
            _webViewUrlProcessService = webViewUrlProcessService;
        }

        /// <summary>
        /// Looks up the recipe under the key carried by Input. When input is null, _recipe stays
        /// null and UpdateRecipe returns early.
        /// </summary>
        public void Init(Input input)
        {
            if (input != null)
            {
                _dataContainerService.TryGetData(input.RecipeDataContainerKey, true, out _recipe);
            }
        }

        public override void Start()
        {
            base.Start();
            // The returned task is not awaited, so Start returns while loading continues; errors
            // are handled inside LoadAndUpdateIfNecessary.
            LoadAndUpdateIfNecessary(true);
        }

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();

            if (!_isFirstLoad)
            {
                // From the second appearance on, reload only when needed (a user change or a stale
                // sub-view model), not unconditionally.
                LoadAndUpdateIfNecessary(false);
            }
            _isFirstLoad = false;

            // Re-subscribed on every appearance because OnViewModelWillDisappear unsubscribes.
            SubscribeToUserAuthenticationRefreshedMessages();
            _ratingProcessService.ShowRatingUiIfNecessary();
        }

        /// <summary>
        /// The recipe is refreshed first, so the access and favorite flags used below are current.
        /// For example, on the first Start with username "u1": the stored name is null, so this
        /// counts as a change, "u1" is stored, a full load runs and the method returns. On a later
        /// appearance with "u1" still logged in and forceLoad false, only
        /// UpdateSubViewModelIfNecessary runs.
        /// </summary>
        private async Task LoadAndUpdateIfNecessary(bool forceLoad)
        {
            try
            {
                await UpdateRecipe();

                if (await HasUserChangedSinceLastAppearance())
                {
                    await UpdateUsernameOnLastAppearance();
                    await LoadDataAndInitialize();
                    // A full reload already rebuilt the sub-view model, so both the forced load
                    // and the sub-view model check are skipped.
                    return;
                }

                if (forceLoad)
                {
                    await LoadDataAndInitialize();
                }

                // Not awaited, so this method can finish before the check completes.
                UpdateSubViewModelIfNecessary();
            }
            catch (Exception ex)
            {
                // Failures are logged under the trace tag only; they are not sent to the exception
                // reporting service.
                Mvx.TaggedError(MvxTraceTag, $"An exception occurred in OnViewModelWillAppear: {ex.Message}");
            }
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();
            UnsubscribeFromUserAuthenticationRefreshedMessages();

            // track state changes which may occur while the view is invisible
            _wasRecipeMarkedFavoriteOnDisappearing = _recipe?.IsFavorite ?? false;

            // save note content
            if (_subViewModel is RecipeDetailsUnlockedSubViewModel unlockedSubViewModel)
            {
                // Only the unlocked sub-view model has notes. The text currently in the notes cell
                // is saved on every disappearance.
                var notes = unlockedSubViewModel.RecipeDetailsNotesViewItem.Notes;
                unlockedSubViewModel.SaveNoteCommand.Execute(notes);
            }
        }

        public override bool ShouldDisableTheScreenLock => true;

        private string MvxTraceTag => "RecipeDetailsViewModel";

        public int AvailableContentHeight
        {
            get => _availableContentHeight;
            set
            {
                // Skipping equal values avoids recomputing the header for repeated layout passes
                // that report the same height.
                if (_availableContentHeight == value)
                {
                    return;
                }

                _availableContentHeight = value;
                // Forced, because a changed available height invalidates a header height that was
                // already computed.
                UpdateHeaderHeight(updateEvenIfHeightIsAlreadySet: true);
            }
        }

        public int TitleViewItemHeight
        {
            get => _titleViewItemHeight;
            set
            {
                // Raises a change notification even when the value is unchanged;
                // UpdateHeaderHeight only assigns it when the value differs.
                _titleViewItemHeight = value;
                RaisePropertyChanged(() => TitleViewItemHeight);
            }
        }

        public string CookingModeButtonTitle => NMResources.GetString("RecipeDetailsCookingModeButtonTitle");

        /// <summary>
        /// True only when loading failed because the device was offline, not for other failures
        /// that leave no content.
        /// </summary>
        public bool ShouldShowOfflineHint =>
            ContentState == ContentState.NoContent && _deviceOfflineExceptionOccurred;
        public string OfflineHintTitle => NMResources.GetString("CommonOfflineTitle");
        public string OfflineHintDescription => NMResources.GetString("CommonOfflineDescription");
        public string OfflineButtonTitle => NMResources.GetString("CommonOfflineButtonTitle");
        /// <summary>
        /// False while no recipe is loaded.
        /// </summary>
        public bool IsRecipeMarkedFavorite => _recipe?.IsFavorite ?? false;

        /// <summary>
        /// Notified after details load and before a sub-view model reinitialization.
        /// </summary>
        public IList<RecipeImage> Images => _recipeDetails.RecipeImages;

        public IList<NMListSectionViewItem<ViewItem, RecipeDetailsHeaderViewItem>>
        ViewItems
        {
            get => _viewItems;
            set
            {
                _viewItems = value;
                RaisePropertyChanged(() => ViewItems);
            }
        }

        /// <summary>
        /// Empty until recipe details with a header title are loaded.
        /// </summary>
        public override string Title => _recipeDetails?.RecipeHeader?.Title ?? string.Empty;

        public bool ShouldShowActivityIndicator
        {
            get => _shouldShowActivityIndicator;
            set
            {
                _shouldShowActivityIndicator = value;
                RaisePropertyChanged(() => ShouldShowActivityIndicator);
            }
        }

        public bool ShouldShowLoginHelpButton
        {
            get => _shouldShowLoginHelpButton;
            set
            {
                _shouldShowLoginHelpButton = value;
                RaisePropertyChanged(() => ShouldShowLoginHelpButton);
            }
        }

        public bool IsUserLoggedIn
        {
            get => _isUserLoggedIn;
            set
            {
                _isUserLoggedIn = value;
                RaisePropertyChanged(() => IsUserLoggedIn);
            }
        }

        /// <summary>
        /// Cooking mode is only available when the unlocked sub-view model is the current one.
        /// </summary>
        public bool CanOpenCookingMode => _subViewModel is RecipeDetailsUnlockedSubViewModel;

        public Type SubViewModelType
        {
            get => _subViewModelType;
            set
            {
                _subViewModelType = value;
                RaisePropertyChanged(() => SubViewModelType);
            }
        }

        // IMvxCommands

        public IMvxCommand CloseViewModelCommand =>
            new MvxCommand(() => Close(this));

        /// <summary>
        /// Each get creates a new command; executing it does nothing unless the unlocked sub-view
        /// model is current.
        /// </summary>
        public IMvxCommand OpenCookingModeCommand =>
            new MvxCommand(() => OpenCookingModeIfPossible());

        public IMvxCommand OpenHelpCommand
            => new MvxAsyncCommand(async () =>
            {
                try
                {
                    // The help URL comes from the service asynchronously, and any failure in it or
                    // in navigation is reported rather than rethrown.
                    var helpUrl = await _webViewUrlProcessService.GetUrlForLoginHelpInLockedRecipe();
                    var inputForNextViewModel = new WebViewViewModel.Input(NMResources.GetString("LoginHelpTitle"), helpUrl);
                    ShowViewModel<WebViewViewModel>(inputForNextViewModel);
                }
                catch (Exception ex)
                {
                    _exceptionReportingService.ReportException(ex);
                }
            });

        /// <summary>
        /// Runs the same full load as the first start, setting ContentState back to Unknown before
        /// loading again.
        /// </summary>
        public IMvxCommand RetryAfterOfflineCommand
           => new MvxAsyncCommand(async () => await LoadDataAndInitialize());

        public IMvxCommand SaveNotesCommand
            => new MvxAsyncCommand<string>(async (notes) =>
            {
                // Notes are ignored unless the unlocked sub-view model is current.
                if (_subViewModel is RecipeDetailsUnlockedSubViewModel unlockedSubViewModel)
                {
                    unlockedSubViewModel.SaveNoteCommand.Execute(notes);
                }
            });

        public IMvxCommand ShowLoginIfUserNotLoggedInCommand
            => new MvxAsyncCommand<string>(async (note) =>
            {
                // Refreshes the bound IsUserLoggedIn flag before deciding; the command's string
                // argument is not used.
                IsUserLoggedIn = await _authenticationProcessService.IsUserLoggedIn();
                if (!IsUserLoggedIn)
                {
                    _authenticationProcessService.ShowLogin();
                }
            });

        // private functions

        private async Task<bool> HasUserChangedSinceLastAppearance()
        {
            try
            {
                // String.Equals treats two nulls as equal, so a logged-out user who was also
                // logged out last time counts as unchanged.
                var currentUser = await _authenticationProcessService.GetUsername();
                return !String.Equals(currentUser, _usernameOnLastAppearance);
            }
            catch (Exception ex)
            {
                _exceptionReportingService.ReportException(ex, false);
                // When the username can't be read, the user counts as changed, which makes the
                // caller do a full reload.
                return true;
            }
        }

        private async Task UpdateUsernameOnLastAppearance()
        {
            try
            {
                // On failure the previous name is kept, so the next appearance compares against it
                // again.
                _usernameOnLastAppearance = await _authenticationProcessService.GetUsername();
            }
            catch (Exception ex)
            {
                Mvx.TaggedWarning(MvxTraceTag, $"An exception occurred while updating the username: {ex.Message}");
            }
        }

        /// <summary>
        /// The order matters: details must exist before InitializeViewItems builds the header from
        /// them, and the sections must exist before the sub-view model is switched in, because
        /// switching reads section 0 and fills section 1. ContentState stays Unknown when a
        /// non-offline exception is reported.
        /// </summary>
        private async Task LoadDataAndInitialize()
        {
            ContentState = ContentState.Unknown;
            try
            {
                await UpdateRecipeDetails();
                InitializeViewItems();
                await InitializeSubViewModel();
                ContentState = ContentState.HasContent;
                RaisePropertyChanged(() => ShouldShowOfflineHint);

                // Tracking runs only after content loaded, so Title and the categories in
                // GetExtraParams are populated.
                await _tealiumTrackingService.TrackScreenView(GetType().Name, Title, GetExtraParams());
            }
            catch (DeviceOfflineException)
            {
                _deviceOfflineExceptionOccurred = true;
                // NoContent together with the set flag makes ShouldShowOfflineHint true; the
                // notification below refreshes its binding.
                ContentState = ContentState.NoContent;
                RaisePropertyChanged(() => ShouldShowOfflineHint);
            }
            catch (Exception ex)
            {
                _exceptionReportingService.ReportException(ex);
            }
        }

        private async Task UpdateRecipe()
        {
            if (_recipe == null)
            {
                // might happen when the detail page gets opened from widget
                return;
            }

            try
            {
                var searchResult = await _recipeProcessService.SearchRecipesWithOid(_recipe.Id);
                // The recipe is replaced only when the search by Id returns exactly one recipe
                // with the same Id. Any other result keeps the current object unchanged.
                if (searchResult == null || searchResult.Recipes.Count != 1 || !String.Equals(searchResult.Recipes[0].Id, _recipe.Id))
                {
                    return;
                }

                _recipe = searchResult.Recipes[0];
                // The favorite flag is queried separately and written onto the new recipe object.
                _recipe.IsFavorite = await _recipeProcessService.IsRecipeFavorite(_recipe.Id);
                RaisePropertyChanged(() => IsRecipeMarkedFavorite);
            }
            catch (Exception ex)
            {
                // The previous recipe object is kept and the failure is only logged.
                Mvx.TaggedError(MvxTraceTag, $"Failed to update recipe (OID={_recipe.Id}): {ex.Message}");
            }
        }

        private async Task UpdateRecipeDetails()
        {
            // Images and Title both read _recipeDetails, so both are notified after it changes.
            _recipeDetails = await _recipeDetailsProcessService.GetRecipeDetails(_recipe.Id);
            RaisePropertyChanged(() => Images);
            RaisePropertyChanged(() => Title);
        }

        private void OpenCookingModeIfPossible()
        {
            if (_subViewModel is RecipeDetailsUnlockedSubViewModel unlockedSubViewModel)
            {
                unlockedSubViewModel.OpenCookingModeCommand.Execute();
            }
        }

        /// <summary>
        /// Decision table: details accessible means unlocked (whether logged in or not); not
        /// accessible and logged in means subscription; not accessible and logged out means login.
        /// loadSimilarRecipes is false on reinitialization, so similar recipes are not fetched
        /// again.
        /// </summary>
        private async Task InitializeSubViewModel(bool loadSimilarRecipes = true)
        {
            IsUserLoggedIn = await _authenticationProcessService.IsUserLoggedIn();

            if (_recipe.CanAccessRecipeDetails)
            {
                await InitializeUnlockedSubViewModel(IsUserLoggedIn, loadSimilarRecipes);
            }
            else if (IsUserLoggedIn)
            {
                await InitializeSubscriptionSubViewModel();
            }
            else
            {
                InitializeLoginSubViewModel();
            }

        }

        private async Task InitializeUnlockedSubViewModel(bool isUserLoggedIn, bool loadSimilarRecipes = true)
        {
            // A new instance is created from the IoC container on each call.
            var subViewModel = Mvx.IocConstruct<RecipeDetailsUnlockedSubViewModel>();
            subViewModel.Init(_recipeDetails, _recipe, isUserLoggedIn);
            SwitchToSubViewModel(subViewModel);
            ShouldShowLoginHelpButton = false;
            if (loadSimilarRecipes)
            {
                // Runs after the switch, so the similar-recipe cells are added to section 1 after
                // the cells the sub-view model created.
                await subViewModel.GetAndAddSimilarRecipesViewItems(ViewItems[1].Items);
            }
        }

        private void InitializeLoginSubViewModel()
        {
            var subViewModel = Mvx.IocConstruct<RecipeDetailsLoginSubViewModel>();
            subViewModel.Init(_recipeDetails);
            SwitchToSubViewModel(subViewModel);
            // Only the login sub-view model shows the login help button; every other initializer
            // hides it.
            ShouldShowLoginHelpButton = true;
        }

        private void InitializeResetPasswordSubViewModel()
        {
            // Reached only when a sub-view model requests it through NavigateToSubViewModel.
            var subViewModel = Mvx.IocConstruct<RecipeDetailsResetPasswordSubViewModel>();
            subViewModel.Init(_recipeDetails);
            SwitchToSubViewModel(subViewModel);
            ShouldShowLoginHelpButton = false;
        }

        private async Task InitializeSubscriptionSubViewModel()
        {
            var subViewModel = Mvx.IocConstruct<RecipeDetailsSubscriptionSubViewModel>();
            // Init is awaited before switching, so the sub-view model's data is ready when its
            // view items are created.
            await subViewModel.Init(_recipeDetails);
            SwitchToSubViewModel(subViewModel);
            ShouldShowLoginHelpButton = false;
        }

        private void ShowBuySubscriptionViewModel()
        {
            ShowViewModel<BuySubscriptionViewModel>();
        }

        private void SwitchToSubViewModel(IRecipeDetailsSubViewModel newSubViewModel)
        {
            // Detaching first stops the replaced sub-view model from triggering navigation or the
            // loading indicator.
            DetachEventHandlersFromSubViewModel(_subViewModel);

            _subViewModel = newSubViewModel;

            AttachEventHandlersToSubViewModel(_subViewModel);
            UpdateViewItemsFromSubViewModel();

            // Any loading state started by the previous sub-view model is cleared, and
            // SubViewModelType tells the view which sub-view model is now current.
            ShouldShowActivityIndicator = false;
            SubViewModelType = newSubViewModel.GetType();
        }

        /// <summary>
        /// Compares the current sub-view model with the refreshed access and login state. For
        /// example, for a locked recipe with the login sub-view model current and a user who has
        /// since logged in, it reinitializes, and InitializeSubViewModel then picks the
        /// subscription sub-view model. With no sub-view model yet (for example after a failed
        /// load) nothing happens.
        /// </summary>
        private async Task UpdateSubViewModelIfNecessary()
        {
            var shouldReinitializeSubViewModelAndViewItems = false;

            var isUserLoggedIn = await _authenticationProcessService.IsUserLoggedIn();

            if (_subViewModel != null)
            {
                if (_recipe.CanAccessRecipeDetails && _subViewModel.GetType() != typeof(RecipeDetailsUnlockedSubViewModel))
                {
                    // it is allowed to access recipe details, but the current sub-view model is not unlocked
                    shouldReinitializeSubViewModelAndViewItems = true;
                }
                else if (!_recipe.CanAccessRecipeDetails)
                {
                    if (_subViewModel.GetType() == typeof(RecipeDetailsUnlockedSubViewModel))
                    {
                        // it is not allowed to access recipe details, but the current sub-view model is unlocked
                        shouldReinitializeSubViewModelAndViewItems = true;
                    }
                    else if (isUserLoggedIn && _subViewModel.GetType() != typeof(RecipeDetailsSubscriptionSubViewModel))
                    {
                        // it is not allowed to access recipe details, and the current sub-view model doesn't allow subscribing, although the user is already logged in
                        shouldReinitializeSubViewModelAndViewItems = true;
                    }
                    else if (!isUserLoggedIn && _subViewModel.GetType() == typeof(RecipeDetailsSubscriptionSubViewModel))
                    {
                        // it is not allowed to access recipe details, the current sub-view model allows subscribing, but the user is not logged in
                        shouldReinitializeSubViewModelAndViewItems = true;
                    }
                }
                else if (_wasRecipeMarkedFavoriteOnDisappearing != _recipe.IsFavorite)
                {
                    // if the favorite state changed while the view was invisible then the view items must be updated
                    shouldReinitializeSubViewModelAndViewItems = true;
                }
            }

            if (shouldReinitializeSubViewModelAndViewItems)
            {
                // Images is notified first, then the sub-view model and section 1 are rebuilt
                // without fetching similar recipes. The header section is not rebuilt.
                RaisePropertyChanged(() => Images);
                await InitializeSubViewModel(false);
            }
        }

        private void InitializeViewItems()
        {
            // Section 0 carries the header built from the details and the current favorite flag,
            // with no items. Section 1 has no header, and its items are filled by
            // UpdateViewItemsFromSubViewModel.
            ViewItems = new List<NMListSectionViewItem<ViewItem, RecipeDetailsHeaderViewItem>>
            {
                new NMListSectionViewItem<ViewItem, RecipeDetailsHeaderViewItem>()
                    {
                    Header = new RecipeDetailsHeaderViewItem(_recipeDetails, _recipe.IsFavorite),
                    Items = new MvxObservableCollection<ViewItem>()
                },
                new NMListSectionViewItem<ViewItem, RecipeDetailsHeaderViewItem>()
                {
                    Items = new MvxObservableCollection<ViewItem>()
                }
            };
        }

        private void UpdateViewItemsFromSubViewModel()
        {
            // The first created item is the title cell whose height sets the header height.
            // ReplaceWith swaps section 1's contents within the same collection instance, so
            // existing bindings to it stay valid.
            var newViewItems = _subViewModel.CreateViewItems();
            UpdateHeaderHeight(ViewItems[0], newViewItems[0]);
            (ViewItems[1].Items as MvxObservableCollection<ViewItem>).ReplaceWith(newViewItems);
        }

        private void UpdateHeaderHeight(bool updateEvenIfHeightIsAlreadySet = false)
        {
            var localSectionViewItems = ViewItems;
            // Runs only once the sections exist and section 1 has a first item to serve as the
            // title cell.
            if (localSectionViewItems != null && localSectionViewItems[1].Items != null && localSectionViewItems[1].Items.Count > 0)
            {
                var headerSectionViewItem = localSectionViewItems[0];
                var titleCellViewItem = localSectionViewItems[1].Items[0];
                UpdateHeaderHeight(headerSectionViewItem, titleCellViewItem, updateEvenIfHeightIsAlreadySet);
            }
        }

        private void UpdateHeaderHeight(NMListSectionViewItem<ViewItem, RecipeDetailsHeaderViewItem> headerSectionViewItem, ViewItem titleCellViewItem, bool updateEvenIfHeightIsAlreadySet = false)
        {
            // Computes the height when the header has none yet (0) or when forced by an
            // AvailableContentHeight change.
            if (headerSectionViewItem.Header.HeaderHeight == 0 | updateEvenIfHeightIsAlreadySet)
            {
                var titleHeight = _viewItemHeightCalculatorService.CalculateRecipeDetailsTitleViewItemHeight(titleCellViewItem);
                // Example: with an available height of 800 and a title height of 120, the header
                // gets 680. Before the view sets AvailableContentHeight it is 0, which gives -120
                // until the forced update from the setter recomputes it.
                var heightForHeader = AvailableContentHeight - titleHeight;

                if (TitleViewItemHeight != titleHeight)
                {
                    TitleViewItemHeight = titleHeight;
                }

                if (heightForHeader != headerSectionViewItem.Header.HeaderHeight)
                {
                    headerSectionViewItem.Header.HeaderHeight = heightForHeader;
                    // Raising a change on the section's Items makes the list re-lay out with the
                    // new header height.
                    headerSectionViewItem.RaisePropertyChanged(nameof(NMListSectionViewItem<ViewItem, RecipeDetailsHeaderViewItem>.Items));
                }
            }
        }

        private void AttachEventHandlersToSubViewModel(IRecipeDetailsSubViewModel subViewModel)
        {
            // Null occurs on the first switch, when there is no previous sub-view model.
            if (subViewModel == null) { return; }

            // Subscribes on _subViewModel, which at the call site in SwitchToSubViewModel is the
            // same object as the parameter.
            _subViewModel.NavigateToSubViewModel += _subViewModel_NavigateToSubViewModel; ;
            _subViewModel.StartLoading += _subViewModel_StartLoading;
        }

        private void DetachEventHandlersFromSubViewModel(IRecipeDetailsSubViewModel subViewModel)
        {
            if (subViewModel == null) { return; }

            // Runs before _subViewModel is reassigned, so _subViewModel here is still the instance
            // being replaced.
            _subViewModel.NavigateToSubViewModel -= _subViewModel_NavigateToSubViewModel; ;
            _subViewModel.StartLoading -= _subViewModel_StartLoading;
        }

        private void _subViewModel_NavigateToSubViewModel(object sender, Type requestedSubViewModelType)
        {
            if (requestedSubViewModelType == typeof(RecipeDetailsUnlockedSubViewModel))
            {
                // Uses the cached IsUserLoggedIn flag and skips similar recipes. The task is not
                // awaited, and requested types other than the three listed are ignored.
                InitializeUnlockedSubViewModel(IsUserLoggedIn, false);
            }
            else if (requestedSubViewModelType == typeof(RecipeDetailsLoginSubViewModel))
            {
                InitializeLoginSubViewModel();
            }
            else if (requestedSubViewModelType == typeof(RecipeDetailsResetPasswordSubViewModel))
            {
                InitializeResetPasswordSubViewModel();
            }
        }

        private void _subViewModel_StartLoading(object sender, bool isLoading)
        {
            // Lets a sub-view model drive the shared activity indicator during its own loading.
            ShouldShowActivityIndicator = isLoading;
        }

        private void SubscribeToUserAuthenticationRefreshedMessages()
        {
            if (_userAuthenticationRefreshedToken == null)
            {
                // Delivered on the main thread, so the handler can update bound properties
                // directly.
                _userAuthenticationRefreshedToken =
                _messenger.SubscribeOnMainThread<UserAuthenticationRefreshedMessage>(HandleUserAuthenticationRefreshedMessage);
            }
        }

        private void UnsubscribeFromUserAuthenticationRefreshedMessages()
        {
            if (_userAuthenticationRefreshedToken != null)
            {
                _messenger.Unsubscribe<UserAuthenticationRefreshedMessage>(_userAuthenticationRefreshedToken);
                // Cleared so that the next appearance subscribes again.
                _userAuthenticationRefreshedToken = null;
            }
        }

        private void HandleUserAuthenticationRefreshedMessage(UserAuthenticationRefreshedMessage msg)
        {
            // Bridges the messenger's synchronous callback to the async reload; the task is not
            // awaited.
            HandleUserAuthenticationRefreshedMessageAsync(msg);
        }

        private async Task HandleUserAuthenticationRefreshedMessageAsync(UserAuthenticationRefreshedMessage msg)
        {
            // A refreshed login runs the same unforced check as a reappearance; the username
            // comparison decides whether a full reload happens.
            await LoadAndUpdateIfNecessary(false);
        }

        // Tracking

        internal IDictionary<string, string> GetExtraParams()
        {
            // The categories string is empty when there are no categories.
            var recipeTopicDictionaryValueAsString = GetTrackingStringForCategories(_recipeDetails.Categories);

            var dictionary = new Dictionary<string, string>();
            // Dictionary.Add throws on duplicate keys, so the resource strings used as keys must
            // all be distinct.
            dictionary.Add(NMResources.GetString("TrackingRecipeDetailsContentTopicKey"), recipeTopicDictionaryValueAsString);
            dictionary.Add(NMResources.GetString("TrackingRecipeDetailsContentIdKey"), _recipe.Id);
            dictionary.Add(NMResources.GetString("TrackingRecipeDetailsContentAuthorKey"), NMResources.GetString("TrackingRecipeDetailsContentAuthorValue"));
            dictionary.Add(NMResources.GetString("TrackingRecipeDetailsContentTypeKey"), NMResources.GetString("TrackingRecipeDetailsContentTypeValue"));
            dictionary.Add(NMResources.GetString("TrackingRecipeDetailsContentIssueDataKey"), String.Empty);
            dictionary.Add(NMResources.GetString("TrackingRecipeDetailsContentTitleKey"), Title);
            return dictionary;
        }

        internal string GetTrackingStringForCategories(IList<RecipeCategory> recipeCategories)
        {
            if (recipeCategories == null || recipeCategories.Count == 0)
            {
                // Also prevents Substring(0, -1), which would throw on an empty builder.
                return string.Empty;
            }
            else
            {
                var sb = new StringBuilder();

                foreach (var category in _recipeDetails.Categories)
                {
                    // Appends each category Id from _recipeDetails followed by "|". For example,
                    // Ids "3" and "7" give "3|7|", and the final separator is removed below,
                    // giving "3|7".
                    sb.Append(category.Id).Append("|");
                }

                return sb.ToString().Substring(0, sb.Length - 1);
            }
        }

        /// <summary>
        /// Carries the data container key from the navigating view model into Init.
        /// </summary>
        public class Input
        {
            public string RecipeDataContainerKey { get; private set; }

            public Input() { }

            public Input(string recipeDataContainerKey)
            {
                RecipeDataContainerKey = recipeDataContainerKey;
            }
        }
    }
}
