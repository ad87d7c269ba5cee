/*
 * Keeps the signed-in user's cookbook recipes as view items and lays them out as one list section.
 * The list can be sorted by name or by favorite date and narrowed by a free-text term and by the
 * base class's recipe filter. Loaded recipes go from FilterRecipes to CreateViewItems, then into
 * the AllViewItems setter, which runs SortAndFilterViewItems to rebuild SectionedViewItems. The
 * FilterTerm and SelectedSortOptionIndex setters rerun that same pipeline. Start must build the
 * sort options before any of this, because the pipeline reads SelectedCookbookSortOption. The
 * class also offers suggested recipes for empty states and opens the recipe scanner only after
 * camera permission and connectivity checks pass.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Core.Core;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Network.Core.Reachability;
using QuasaDex.Resources.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static CydeRo.Core.CookbookSortOptionExtensions;
using static CydeRo.Core.StringExtensions;

namespace CydeRo.Core
{
    public class CookbookViewModel : FilterViewModel
    {
        /// <summary>
        /// A plain field, so changing it raises no notification. CreateSectionViewItems reads it
        /// into the section header each time the pipeline runs, and
        /// ChangeSelectedSortOptionIndexCommand updates it before changing the index.
        /// </summary>
        public string SortTitle = NMResources.GetString("CookbookRecipeSortOptionNameTitle");

        private readonly IRecipeProcessService _recipeProcessService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly IUserPreferencesDataService _userPreferencesDataService;
        private readonly INMDataContainerService _dataContainerService;
        private readonly INMPermissionService _permissionService;
        private readonly INMReachabilityService _reachabilityService;
        private readonly INMAlertService _alertService;
        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly ICommonViewItemsGeneratorService _commonViewItemsGeneratorService;
        private readonly IConfigurationService _configurationService;

        /// <summary>
        /// A null token means there is no active subscription. SubscribeToMessages and
        /// UnsubscribeFromMessages rely on this to avoid subscribing twice.
        /// </summary>
        private MvxSubscriptionToken _cookBookRecipeSearchInputToken;
        private MvxSubscriptionToken _unlockedRecipeAddedToCookbookToken;

        /// <summary>
        /// The latest unfiltered result of GetCookbookRecipes, replaced on every CreateViewItems
        /// run.
        /// </summary>
        private IList<Recipe> _recipes;
        /// <summary>
        /// Items after the base recipe filter but before sorting and the text filter;
        /// SortAndFilterViewItems always starts from this list.
        /// </summary>
        private IList<CookbookRecipeViewItem> _allViewItems;
        /// <summary>
        /// Set to an empty list in the constructor, so ViewItems, SectionViewItemsCount and the
        /// recipe count see no sections rather than null before the first load.
        /// </summary>
        private IList<NMListSectionViewItem<CookbookRecipeViewItem, HeaderViewItem>> _sectionedViewItems;

        private IList<CookbookSortOption> _sortOptionItems = null;
        /// <summary>
        /// An index into _sortOptionItems; for example, 0 is Name and 1 is Date with the options
        /// built in CreateSortOptionsItems.
        /// </summary>
        private int _selectedSortOptionIndex;

        private RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem> _suggestedRecipeContainerViewItem = null;

        /// <summary>
        /// Raised by ChangeSortHeaderSelectedCommand so the view can present the sort options.
        /// </summary>
        private MvxInteraction _sortOptionsAlertControllerInteraction = new MvxInteraction();

        public CookbookViewModel(IRecipeProcessService recipeProcessService, IAuthenticationProcessService authenticationProcessService, IUserPreferencesDataService userPreferencesDataService,
                                 INMDataContainerService dataContainerService,
                                 INMPermissionService permissionService,
                                 INMReachabilityService reachabilityService, INMAlertService alertService, IExceptionReportingService exceptionReportingService,
                                 ICommonViewItemsGeneratorService commonViewItemsGeneratorService, IRecipeFilterProcessService filterProcessService, INMDeviceInfoService deviceInfoService,
                                 IConfigurationService configurationService) : base(filterProcessService, deviceInfoService)
        {
            _recipeProcessService = recipeProcessService;
            _authenticationProcessService = authenticationProcessService;
            _userPreferencesDataService = userPreferencesDataService;
            _dataContainerService = dataContainerService;
            _permissionService = permissionService;
            _reachabilityService = reachabilityService;
            _alertService = alertService;
            _exceptionReportingService = exceptionReportingService;
            _commonViewItemsGeneratorService = commonViewItemsGeneratorService;
            _configurationService = configurationService;
            // Every other field is a straight copy of an injected service.
            _sectionedViewItems = new List<NMListSectionViewItem<CookbookRecipeViewItem, HeaderViewItem>>();
        }

        /// <summary>
        /// The sort options must exist before anything runs SortAndFilterViewItems, because
        /// SelectedCookbookSortOption indexes SortOptionItems.
        /// </summary>
        public override void Start()
        {
            base.Start();
            CreateSortOptionsItems();
        }

        /// <summary>
        /// Runs on every appearance: it subscribes again if needed and reloads the suggested
        /// recipes.
        /// </summary>
        public override async void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();
            SubscribeToMessages();
            await CreateSuggestedRecipeViewItems();
        }

        /// <summary>
        /// Dropping the subscriptions stops a hidden view from reacting to search input or
        /// unlocked-recipe messages.
        /// </summary>
        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();
            UnsubscribeFromMessages();
        }

        #region Properties
        protected override bool SupportsOfflineUsage => true;

        /// <summary>
        /// Item count of the first section, or 0 when there is no section or its Items is null.
        /// </summary>
        private int SectionViewItemsCount => SectionedViewItems.Count > 0 ? SectionedViewItems[0].Items?.Count ?? 0 : 0;

        public IMvxInteraction SortOptionsAlertControllerInteraction => _sortOptionsAlertControllerInteraction;

        /// <summary>
        /// The filter widget shows only when the user is logged in, the view is visible and the
        /// cookbook has content.
        /// </summary>
        public override bool ShouldFilterBeVisible => _isUserLoggedIn && _isViewVisible && ContentState == Core.ContentState.HasContent;

        private string MvxTraceTag => "CookbookViewModel";

        private IList<CookbookRecipeViewItem> AllViewItems
        {
            get { return _allViewItems; }
            // Assigning a new list immediately re-sorts, re-filters and rebuilds the sections.
            set
            {
                _allViewItems = value;
                SortAndFilterViewItems();
            }
        }

        public int SearchBarCharacterLimit => _configurationService.SearchBarCharacterLimit;

        /// <summary>
        /// Evaluated on every read by waiting synchronously on the service task's Result.
        /// </summary>
        bool _isUserLoggedIn => _authenticationProcessService.IsUserLoggedIn().Result;
        #endregion

        #region Widget titles
        public override string NoContentTitle => NMResources.GetString("CookbookNoContentTitle");

        public override string NoContentDescription => NMResources.GetString("CookbookNoContentDescription");

        public string NoContentBookmarkDescription => NMResources.GetString("CookbookNoContentBookmarkDescription");

        public string NoContentScannerDescription => NMResources.GetString("CookbookNoContentScannerDescription");

        public override string Title => NMResources.GetString("CookbookTitle");

        public string RecipeSearchInputHint => NMResources.GetString("CookbookRecipeSearchInputHint");

        public string NoSearchResultsTitle => NMResources.GetString("RecipeSearchNoResultsTitle");

        /// <summary>
        /// Puts the current FilterTerm into the escaped localized template. SortAndFilterViewItems
        /// raises this property again so the text follows the term.
        /// </summary>
        public string NoSearchResultsDescription => string.Format(NMResources.GetString("RecipeSearchResultsDescription").ToBackslashEscapedString(), FilterTerm);

        public string NoFilteredSearchResultsDescription => NMResources.GetString("RecipeSearchNoResultDescription");
        #endregion

        #region List widgets properties
        public IList<NMListSectionViewItem<CookbookRecipeViewItem, HeaderViewItem>> SectionedViewItems
        {
            get
            {
                return _sectionedViewItems;
            }
            // ViewItems is derived from this list, so both change notifications are raised.
            set
            {
                _sectionedViewItems = value;
                RaisePropertyChanged(nameof(SectionedViewItems));
                RaisePropertyChanged(() => ViewItems);
            }
        }

        /// <summary>
        /// Because CreateSectionViewItems always builds exactly one section, this is the flat
        /// displayed list; it is null only when there are no sections at all.
        /// </summary>
        public IList<CookbookRecipeViewItem> ViewItems
        {
            get
            {
                if (SectionedViewItems == null || !SectionedViewItems.Any())
                {
                    return null;
                }

                return SectionedViewItems.First().Items;
            }
        }

        /// <summary>
        /// True as soon as any search text has been entered.
        /// </summary>
        public bool ShouldCollapseFilterView => FilterTerm.Length > 0;
        #endregion

        #region Sort options widget properties
        public IList<CookbookSortOption> SortOptionItems
        {
            get
            {
                return _sortOptionItems;
            }
            set
            {
                _sortOptionItems = value;
                RaisePropertyChanged(nameof(SortOptionItems));
            }
        }

        public int SelectedSortOptionIndex
        {
            get
            {
                return _selectedSortOptionIndex;
            }
            // An index below the option count is stored, persisted as the user's preference and
            // tracked; any other value falls back to 0. Either way the list is re-sorted. For
            // example, with [Name, Date], 1 selects Date and orders items newest favorite first,
            // while 5 resets to index 0 (Name).
            set
            {
                if (_sortOptionItems != null && value < _sortOptionItems.Count())
                {
                    _selectedSortOptionIndex = value;
                    CookbookSortOption selectedCookbookSortOption = SortOptionItems[value];
                    _userPreferencesDataService.CookbookSortOption = selectedCookbookSortOption;
                    if(selectedCookbookSortOption == CookbookSortOption.Date)
                    {
                        // Only Date and Name send a tracking event, each with its own localized
                        // label.
                        _tealiumTrackingService.TrackEventAction(base.GetType().Name, string.Empty, NMResources.GetString("TrackingCookbookSortAction"), NMResources.GetString("TrackingCookbookSortDate"));
                    }
                    else if(selectedCookbookSortOption == CookbookSortOption.Name)
                    {
                        _tealiumTrackingService.TrackEventAction(base.GetType().Name, string.Empty, NMResources.GetString("TrackingCookbookSortAction"), NMResources.GetString("TrackingCookbookSortName"));
                    }
                }
                else
                {
                    _selectedSortOptionIndex = 0;
                }
                RaisePropertyChanged(nameof(SelectedSortOptionIndex));
                RaisePropertyChanged(() => SelectedCookbookSortOption);

                SortAndFilterViewItems();
            }
        }

        /// <summary>
        /// Indexes SortOptionItems directly, so SortOptionItems must be set and the index must be
        /// in range before this is read.
        /// </summary>
        public CookbookSortOption SelectedCookbookSortOption => SortOptionItems[SelectedSortOptionIndex];
        #endregion

        #region Filter widget properties
        public override string FilterTerm
        {
            get
            {
                return _filterTerm;
            }
            // Storing the term reruns the whole pipeline, so the list, the hints and the recipe
            // count follow each keystroke delivered by the messenger.
            set
            {
                _filterTerm = value;
                RaisePropertyChanged(nameof(FilterTerm));
                RaisePropertyChanged(() => FilterWidgetTitle);
                RaisePropertyChanged(() => ShouldCollapseFilterView);

                SortAndFilterViewItems();
            }
        }
        #endregion

        public RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem> SuggestedRecipeContainerViewItem
        {
            get
            {
                return _suggestedRecipeContainerViewItem;
            }
            set
            {
                _suggestedRecipeContainerViewItem = value;
                RaisePropertyChanged(nameof(SuggestedRecipeContainerViewItem));
            }
        }

        public string SuggestedRecipeTitle => NMResources.GetString("CookbookRecipeSearchSuggestedRecipeTitle");

        /// <summary>
        /// Suggestions need a non-empty container and either the no-search-results hint or the
        /// no-content state.
        /// </summary>
        public bool ShouldShowSuggestedRecipes => SuggestedRecipeContainerViewItem != null &&
                                               SuggestedRecipeContainerViewItem.Items != null &&
                                               SuggestedRecipeContainerViewItem.Items.Count != 0 &&
                                               (IsNoSearchResultsHintVisible || ContentState == Core.ContentState.NoContent);

        /// <summary>
        /// True when any one of the three empty-state views applies.
        /// </summary>
        public bool IsAnyEmptyStateViewVisible => IsNoSearchResultsHintVisible || IsNoFilterResultsHintVisible || ContentState == Core.ContentState.NoContent;

        /// <summary>
        /// The cookbook has content but the current filters leave the displayed section empty.
        /// </summary>
        private bool HasContentButNoViewItems => ContentState == Core.ContentState.HasContent && SectionViewItemsCount == 0;

        /// <summary>
        /// The emptiness comes from the search term.
        /// </summary>
        public bool IsNoSearchResultsHintVisible => HasContentButNoViewItems && !String.IsNullOrEmpty(_filterTerm);

        /// <summary>
        /// The emptiness comes from the base recipe filter alone. For example, with no term, a
        /// selected filter and 0 matching items, this hint shows.
        /// </summary>
        public bool IsNoFilterResultsHintVisible => HasContentButNoViewItems && String.IsNullOrEmpty(_filterTerm) && IsAnyFilterSelected;

        #region Commands
        /// <summary>
        /// Each read of a command property builds a new command instance.
        /// </summary>
        public IMvxCommand StartRecipeSearchCommand => new MvxCommand(() =>
        {
            Messenger.Publish(new CookbookRecipeSearchStartedMessage(this));
        });

        public IMvxCommand ShowRecipeDetailsCommand => new MvxCommand<CookbookRecipeViewItem>(cookbookRecipeViewItem =>
        {
            // The recipe is stored in the data container service, and the value it returns is what
            // the details view model's input carries.
            RecipeDetailsViewModel.Input recipeDetailsViewModelInput = new RecipeDetailsViewModel.Input(_dataContainerService.SaveData(cookbookRecipeViewItem.Recipe));
            ShowViewModel<RecipeDetailsViewModel>(recipeDetailsViewModelInput);
        });

        public IMvxCommand ScanRecipeCommand => new MvxCommand(async () =>
        {
            // The scanner opens only through EnsureUserCanExecuteActionIfLoggedIn, which decides
            // whether the action runs.
            await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
             {
                 await ShowScannerViewModel();
             });
        });

        public IMvxCommand ChangeSortHeaderSelectedCommand => new MvxCommand(() =>
        {
            // Asks the view to present the sort options.
            _sortOptionsAlertControllerInteraction.Raise();
        });

        /// <summary>
        /// Ignores arguments that are not an int or are at or past the option count.
        /// </summary>
        public IMvxCommand ChangeSelectedSortOptionIndexCommand => new MvxAsyncCommand<object>(async(obj) =>
        {
            if (obj is int)
            {
                int value = (int)obj;

                if (value < SortOptionItems.Count)
                {
                    // SortTitle is set before the index so that the header built during the
                    // setter's re-sort shows the new option name.
                    SortTitle = SortOptionItems[value].ToDisplayString();
                    SelectedSortOptionIndex = value;
                }
            }
        });
        #endregion

        protected override string GetFilterIdentifier()
        {
            // The identifier the base class uses for this screen's recipe filter.
            return "Cookbook";
        }

        /// <summary>
        /// Applies the base filter only when the user is logged in and a filter is selected;
        /// otherwise it reloads the full cookbook.
        /// </summary>
        protected override void FilterRecipes(RecipeFilter filter)
        {
            if (_isUserLoggedIn && filter.IsAnyFilterSelected)
            {
                CreateViewItems(filter);
            }
            else
            {
                CreateViewItems();
            }
        }

        /// <summary>
        /// Lets outside callers re-raise the ContentState notification.
        /// </summary>
        public void TriggerContentStatePropertyChangedEvent()
        {
            RaisePropertyChanged(() => ContentState);
        }

        /// <summary>
        /// Fetches the cookbook, optionally narrows it with the filter service, and wraps each
        /// recipe in a view item with a favorite toggle. It then sets ContentState and hands the
        /// items to AllViewItems, which triggers the sort and text filter.
        /// </summary>
        private async Task CreateViewItems(RecipeFilter filter = null)
        {
            _recipes = await _recipeProcessService.GetCookbookRecipes();

            IList<Recipe> filteredRecipes = _recipes;
            if (filter != null)
            {
                filteredRecipes = await _filterProcessService.FilterRecipes(_recipes, filter);
            }

            List<CookbookRecipeViewItem> cookbookRecipeViewItems = new List<CookbookRecipeViewItem>();
            foreach (Recipe recipe in filteredRecipes)
            {
                CookbookRecipeViewItem viewItem = new CookbookRecipeViewItem(recipe);
                // The toggle flips IsFavorite, persists it, and tracks the change inside the
                // guarded action. Afterwards the list is rebuilt with the current _filter, which
                // runs once the guarded call returns.
                viewItem.ToggleFavoriteCommand = new MvxAsyncCommand(async () =>
                {
                    await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
                    {
                        viewItem.IsFavorite = !viewItem.IsFavorite;
                        await _recipeProcessService.UpdateRecipesFavoriteState(viewItem.Recipe).ConfigureAwait(false);
                        await TrackFavoriteSelectionEvent(viewItem.IsFavorite);
                    });
                    await CreateViewItems(_filter);
                });
                cookbookRecipeViewItems.Add(viewItem);
            }

            // An active filter counts as content even with zero matches. For example, logged in, 0
            // items and a filter selected gives HasContent, so IsNoFilterResultsHintVisible shows
            // instead of the no-content view.
            ContentState = _isUserLoggedIn && (cookbookRecipeViewItems.Count > 0 || IsAnyFilterSelected) ? Core.ContentState.HasContent : Core.ContentState.NoContent;

            RaisePropertyChanged(() => ShouldFilterBeVisible);

            // ContentState is set first so that the hint properties evaluated during this setter's
            // pipeline see the new state.
            AllViewItems = cookbookRecipeViewItems;

            RaisePropertyChanged(() => IsNoSearchResultsHintVisible);
            RaisePropertyChanged(() => IsNoFilterResultsHintVisible);

            RaisePropertyChanged(() => IsAnyEmptyStateViewVisible);
        }

        /// <summary>
        /// Empty when there is no section; otherwise the count followed by the localized recipes
        /// word, for example 3 items gives "3 " plus that word.
        /// </summary>
        private void UpdateFilterWidgetRecipeCount()
        {
            if (SectionedViewItems == null || SectionedViewItems.Count < 1)
            {
                FilterWidgetRecipeCount = string.Empty;
                return;
            }

            var cookbookRecipeViewItemsCount = SectionedViewItems.First().Items.Count;
            FilterWidgetRecipeCount = $"{cookbookRecipeViewItemsCount} {NMResources.GetString("CommonRecipes")}";
        }

        /// <summary>
        /// A failed fetch is logged and swallowed, leaving an empty list. Any suggestions are
        /// wrapped as small view items and grouped by the generator service; with none, an empty
        /// container keeps ShouldShowSuggestedRecipes false.
        /// </summary>
        private async Task CreateSuggestedRecipeViewItems()
        {
            IList<Recipe> suggestedRecipes = new List<Recipe>();
            try
            {
                suggestedRecipes = await _recipeProcessService.GetSuggestedRecipes();
            }
            catch (Exception e)
            {
                Mvx.TaggedError(MvxTraceTag, $"Failed to retrieve suggested recipes, swallowing exception: {e.Message}");
            }

            if (suggestedRecipes != null && suggestedRecipes.Count > 0)
            {
                var suggestedRecipeViewItems = new List<RecipeSmallViewItem>();
                foreach (Recipe recipe in suggestedRecipes)
                {
                    suggestedRecipeViewItems.Add(new RecipeSmallViewItem(recipe));
                }

                SuggestedRecipeContainerViewItem = _commonViewItemsGeneratorService.CreateDoubleRecipeContainerViewItem(suggestedRecipeViewItems);
            }
            else
            {
                SuggestedRecipeContainerViewItem = new RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem>(new List<RecipeSmallQuadContainerViewItem>());
            }

            RaisePropertyChanged(() => ShouldShowSuggestedRecipes);
        }

        /// <summary>
        /// Sorts first, then applies the text filter, builds the single section, updates the count,
        /// refreshes suggestions and raises the dependent notifications.
        /// </summary>
        private void SortAndFilterViewItems()
        {
            var sortedViewItems = SortViewItems(AllViewItems, SelectedCookbookSortOption);
            var filteredItems = FilterViewItemsWithString(sortedViewItems, FilterTerm);
            SectionedViewItems = CreateSectionViewItems(filteredItems);
            UpdateFilterWidgetRecipeCount();
            // Started without being awaited, so the notifications below are raised before the
            // suggestions finish loading.
            CreateSuggestedRecipeViewItems();

            RaisePropertyChanged(() => SectionedViewItems);
            RaisePropertyChanged(() => IsNoSearchResultsHintVisible);
            RaisePropertyChanged(() => IsNoFilterResultsHintVisible);

            RaisePropertyChanged(() => NoSearchResultsDescription);
            RaisePropertyChanged(() => IsAnyEmptyStateViewVisible);
        }

        /// <summary>
        /// Builds exactly one section whose header shows the sort hint and SortTitle and opens the
        /// sort picker on click. Null items become an empty list, so the counts read 0.
        /// </summary>
        private IList<NMListSectionViewItem<CookbookRecipeViewItem, HeaderViewItem>> CreateSectionViewItems(IList<CookbookRecipeViewItem> cookbookRecipeViewItems)
        {
            HeaderViewItem sectionHeaderViewItem = new HeaderViewItem()
            {
                HeaderClickCommand = ChangeSortHeaderSelectedCommand,
                HeaderTitle1 = NMResources.GetString("CookbookSortHint"),
                HeaderTitle2 = SortTitle
            };
            NMListSectionViewItem<CookbookRecipeViewItem, HeaderViewItem> sectionViewItem = new NMListSectionViewItem<CookbookRecipeViewItem, HeaderViewItem>()
            {
                Items = cookbookRecipeViewItems ?? new List<CookbookRecipeViewItem>(),
                Header = sectionHeaderViewItem
            };

            return new List<NMListSectionViewItem<CookbookRecipeViewItem, HeaderViewItem>>() { sectionViewItem };
        }

        /// <summary>
        /// Name sorts ascending by DisplayName, and Date sorts descending by
        /// DateRecipeMarkedFavorite so the newest comes first. A null list stays null, and any
        /// other option returns the list unchanged.
        /// </summary>
        private IList<CookbookRecipeViewItem> SortViewItems(IList<CookbookRecipeViewItem> viewItems, CookbookSortOption sortOption)
        {
            switch (sortOption)
            {
                case CookbookSortOption.Name:
                    return viewItems?.OrderBy((cookbookRecipeViewItem) => cookbookRecipeViewItem.DisplayName).ToList();

                case CookbookSortOption.Date:
                    return viewItems?.OrderByDescending((cookbookRecipeViewItem) => cookbookRecipeViewItem.DateRecipeMarkedFavorite).ToList();

                default:
                    return viewItems;
            }
        }

        /// <summary>
        /// A null or empty term returns the same list instance; otherwise it keeps the items for
        /// which DoesMatchFilterString is true, in their sorted order.
        /// </summary>
        private IList<CookbookRecipeViewItem> FilterViewItemsWithString(IList<CookbookRecipeViewItem> viewItems, string filterString)
        {
            if(!String.IsNullOrEmpty(filterString))
            {
                List<CookbookRecipeViewItem> filteredViewItems = new List<CookbookRecipeViewItem>();
                foreach (CookbookRecipeViewItem recipeViewItem in viewItems)
                {
                    if (recipeViewItem.DoesMatchFilterString(filterString))
                    {
                        filteredViewItems.Add(recipeViewItem);
                    }
                }
                return filteredViewItems;
            }
            return viewItems;
        }

        /// <summary>
        /// The options are fixed as Name at index 0 and Date at index 1.
        /// </summary>
        private void CreateSortOptionsItems()
        {
            List<CookbookSortOption> cookbookSortOptions = new List<CookbookSortOption>
            {
                CookbookSortOption.Name,
                CookbookSortOption.Date
            };
            SortOptionItems = cookbookSortOptions;
            // The stored preference is written straight to the field, bypassing the setter, so
            // startup neither tracks an event, rewrites the preference nor re-sorts.
            _selectedSortOptionIndex = cookbookSortOptions.IndexOf(_userPreferencesDataService.CookbookSortOption);
        }

        #region Scanner methods
        /// <summary>
        /// Navigates only when both checks pass. The two listed permission exceptions and
        /// DeviceOfflineException are reported and swallowed, and any exception not matched by
        /// these catch clauses propagates out of the method.
        /// </summary>
        private async Task ShowScannerViewModel()
        {
            try
            {
                await EnsureCameraPermissionForRecipeScanner();
                await EnsureInternetConnectionForRecipeScanner();

                ShowViewModel<ScanRecipeViewModel>();
            }
            catch (Exception exception) when (exception is CameraPermissionRequestForRecipeScannerDenied || exception is CameraPermissionForRecipeScannerNotRequestableSilentException)
            {
                _exceptionReportingService.ReportException(exception);
            }
            catch (DeviceOfflineException exception)
            {
                _exceptionReportingService.ReportException(exception);
            }
        }

        /// <summary>
        /// Android has its own flow; every other platform uses the iOS flow.
        /// </summary>
        private async Task EnsureCameraPermissionForRecipeScanner()
        {
            if (_deviceInfoService.Platform == NMPlatform.Android)
            {
                await EnsureCameraPermissionForRecipeScannerForAndroid();
            }
            else
            {
                await EnsureCameraPermissionForRecipeScannerForIOS();
            }
        }

        /// <summary>
        /// Granted returns at once, and NotDetermined triggers a single request that throws if it
        /// is refused. Any other status cannot be requested again, so the user is offered the
        /// system settings when they can be opened.
        /// </summary>
        private async Task EnsureCameraPermissionForRecipeScannerForIOS()
        {
            NMPermissionStatus authorizationStatus = await _permissionService.GetPermissionStatus(NMPermission.Camera);
            if (authorizationStatus == NMPermissionStatus.Granted)
            {
                return;
            }
            else if (authorizationStatus == NMPermissionStatus.NotDetermined)
            {
                NMPermissionStatus newAuthorizationStatus = await _permissionService.RequestPermission(NMPermission.Camera);
                if (newAuthorizationStatus != NMPermissionStatus.Granted)
                {
                    throw new CameraPermissionRequestForRecipeScannerDenied();
                }
            }
            else
            {
                if (_permissionService.CanOpenSystemSettings())
                {
                    NMConfirmationAlertResult openSystemSettingsAlertResult = await _alertService.ShowConfirmationAlertAsync(NMResources.GetString("CookbookScanPermissionOpenSystemSettingsAlertTitle"),
                                                                                                                             NMResources.GetString("CookbookScanPermissionOpenSystemSettingsAlertMessage"),
                                                                                                                             NMResources.GetString("CookbookScanPermissionOpenSystemSettingsAlertYes"),
                                                                                                                             NMResources.GetString("CookbookScanPermissionOpenSystemSettingsAlertNo"));
                    if (openSystemSettingsAlertResult == NMConfirmationAlertResult.Confirm)
                    {
                        _permissionService.OpenSystemSettings();
                    }

                    // Thrown even after the user opens the settings, so the scanner is not shown
                    // on this attempt.
                    throw new CameraPermissionForRecipeScannerNotRequestableSilentException();
                }
                else
                {
                    throw new CameraPermissionForRecipeScannerNotRequestableException();
                }
            }
        }

        /// <summary>
        /// Anything other than Granted triggers a request, and the status is then read again to
        /// tell a plain refusal from a permission that can no longer be requested.
        /// </summary>
        private async Task EnsureCameraPermissionForRecipeScannerForAndroid()
        {
            NMPermissionStatus authorizationStatus = await _permissionService.GetPermissionStatus(NMPermission.Camera);
            if (authorizationStatus == NMPermissionStatus.Granted)
            {
                return;
            }
            else
            {
                NMPermissionStatus newAuthorizationStatus = await _permissionService.RequestPermission(NMPermission.Camera);
                if (newAuthorizationStatus == NMPermissionStatus.Granted)
                {
                    return;
                }
                else if (await _permissionService.GetPermissionStatus(NMPermission.Camera) == NMPermissionStatus.NotDetermined)
                {
                    throw new CameraPermissionRequestForRecipeScannerDenied();
                }
                else
                {
                    // Otherwise the permission cannot be requested again, so the same settings
                    // offer as the iOS flow follows.
                    if (_permissionService.CanOpenSystemSettings())
                    {
                        NMConfirmationAlertResult openSystemSettingsAlertResult = await _alertService.ShowConfirmationAlertAsync(NMResources.GetString("CookbookScanPermissionOpenSystemSettingsAlertTitle"),
                                                                                                                                 NMResources.GetString("CookbookScanPermissionOpenSystemSettingsAlertMessage"),
                                                                                                                                 NMResources.GetString("CookbookScanPermissionOpenSystemSettingsAlertYes"),
                                                                                                                                 NMResources.GetString("CookbookScanPermissionOpenSystemSettingsAlertNo"));
                        if (openSystemSettingsAlertResult == NMConfirmationAlertResult.Confirm)
                        {
                            _permissionService.OpenSystemSettings();
                        }

                        throw new CameraPermissionForRecipeScannerNotRequestableSilentException();
                    }
                    else
                    {
                        throw new CameraPermissionForRecipeScannerNotRequestableException();
                    }
                }
            }
        }

        /// <summary>
        /// Throws when the reachability service reports no internet connection.
        /// </summary>
        private async Task EnsureInternetConnectionForRecipeScanner()
        {
            if (!await _reachabilityService.IsInternetConnectionAvailableAsync())
            {
                throw new InternetConnectionNotAvailableForRecipeScannerException();
            }
        }
        #endregion

        #region Message methods
        private void SubscribeToMessages()
        {
            // The null checks keep a single subscription per message type even when the view
            // appears several times.
            if (_cookBookRecipeSearchInputToken == null)
            {
                _cookBookRecipeSearchInputToken = Messenger.Subscribe<CookbookRecipeSearchInputMessage>(HandleCookbookRecipeSearchInputMessage);
            }

            if (_unlockedRecipeAddedToCookbookToken == null)
            {
                _unlockedRecipeAddedToCookbookToken = Messenger.Subscribe<UnlockedRecipeAddedToCookbookMessage>(HandleUnlockedRecipeAddedToCookbookMessage);
            }
        }

        private void UnsubscribeFromMessages()
        {
            if (_cookBookRecipeSearchInputToken != null)
            {
                Messenger.Unsubscribe<CookbookRecipeSearchInputMessage>(_cookBookRecipeSearchInputToken);
                // The token is cleared so the next appearance subscribes again.
                _cookBookRecipeSearchInputToken = null;
            }

            if (_unlockedRecipeAddedToCookbookToken != null)
            {
                Messenger.Unsubscribe<UnlockedRecipeAddedToCookbookMessage>(_unlockedRecipeAddedToCookbookToken);
                _unlockedRecipeAddedToCookbookToken = null;
            }
        }

        private void HandleCookbookRecipeSearchInputMessage(CookbookRecipeSearchInputMessage message)
        {
            // Setting FilterTerm reruns the sort and filter pipeline.
            FilterTerm = message.CookbookRecipeSearchInput;
        }

        private void HandleUnlockedRecipeAddedToCookbookMessage(UnlockedRecipeAddedToCookbookMessage message)
        {
            // Reloads the cookbook without the base filter so the newly added recipe appears.
            CreateViewItems();
        }
        #endregion
    }
}
