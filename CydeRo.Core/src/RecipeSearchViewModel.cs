/*
 * Backs a recipe search screen that runs text searches as the user types and opens category
 * searches in a separate results screen. Typing into RecipeSearchViewInput clears the results and
 * then searches through the base class with the current filter, unless the view is in text-search
 * mode and the input is shorter than three characters. A view-state value, the offline flag and
 * the input together decide which bound overlays and hints are visible. Every setter that changes
 * one of these raises the dependent properties and often publishes a RecipeSearchViewStateMessage.
 * Messenger subscriptions are added when the screen appears and removed when it disappears, and
 * each message handler forwards to the same commands the view binds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.ComponentModel;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Bindings.Source.Construction;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using CydeRo.Core;
using QuasaDex.Core.Core;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class RecipeSearchViewModel : AbstractRecipeSearchResultsDisplayingViewModel
	{
		/// <summary>
		/// Raised when typing starts or text-search mode is entered, so the view can fold its
		/// filter panel away.
		/// </summary>
		public event EventHandler CollapseFilterView;

		#region Constants

		/// <summary>
		/// Inputs with 1 or 2 characters count as too short; an empty input is handled separately
		/// by each property below.
		/// </summary>
		private const int MinTextSearchStringLength = 3;
		/// <summary>
		/// Passed as the delay argument to SearchAndUpdateSearchResultItems for every search
		/// started from this class.
		/// </summary>
		private const int TextSearchDelayInMilis = 300;
		private readonly IRecipeCategoryProcessService _recipeCategoryProcessService;
		private readonly ICommonViewItemsGeneratorService _commonViewItemsGeneratorService;
		private readonly IConfigurationService _configurationService;

		#endregion
		#region Private properties

		/// <summary>
		/// These tokens are null while unsubscribed; SubscribeToMessages and
		/// UnsubscribeFromMessages use that null check so repeated appear and disappear calls
		/// neither double-subscribe nor unsubscribe twice.
		/// </summary>
		private MvxSubscriptionToken _showInputKeyboardToken;
		private MvxSubscriptionToken _recipeSearchInputToken;
		private MvxSubscriptionToken _recipeSearchByTextCommandToken;
		private MvxSubscriptionToken _recipeSearchResetViewStateCommandToken;
		private MvxSubscriptionToken _recipeSearchAddRecentylSearchedTermCommandToken;
		private MvxSubscriptionToken _recipeFiltersUpdatedToken;
		private MvxSubscriptionToken _toolbarUpdateToken;

		/// <summary>
		/// Guards ShowSearchResultsForCategory so a second tap during a category navigation is
		/// ignored until the first one finishes.
		/// </summary>
		private bool _isCategorySearchInProgress;
		private ToolbarUpdateMessage _lastToolbarUpdateMessage;
		private bool _shouldShowOfflineHint;
		private RecipeSearchViewState _viewState;
		/// <summary>
		/// Read-once flag: the getter of ShouldShowRecipeSearchViewInputKeyboardOnceOnNextOccasion
		/// clears it.
		/// </summary>
		private bool _shouldShowRecipeSearchViewInputKeyboardOnNextOccasion;
		private string _recipeSearchViewInput;
		private SearchOverlayListRecordViewItem[][] _SearchOverlayRecords;
		private IList<NMListSectionViewItem<ViewItem, ViewItem>> _searchOverlayRecordsViewItems;
		private bool _startedSearchWithEmptyRecipeSearchViewInput;
		private RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem> _suggestedRecipeContainerViewItem;

		#endregion

		#region Constructor

		public RecipeSearchViewModel(
			INMDataContainerService dataContainerService,
			IExceptionReportingService exceptionReportingService,
			IRecipeProcessService recipeProcessService,
			IAuthenticationProcessService authenticationProcessService,
			ICommonViewItemsGeneratorService commonViewItemsGeneratorService,
			IRecipeFilterProcessService filterProcessService,
			IRecipeCategoryProcessService recipeCategoryProcessService,
			IRecipeSearchService recipeSearchService,
			INMDeviceInfoService deviceInfoService,
			IConfigurationService configurationService)
			: base(dataContainerService, exceptionReportingService, recipeProcessService, authenticationProcessService, filterProcessService, deviceInfoService, recipeSearchService)
		{
			_recipeCategoryProcessService = recipeCategoryProcessService;
			_commonViewItemsGeneratorService = commonViewItemsGeneratorService;
			_configurationService = configurationService;

			// On Android the toolbar subscription lives for the whole life of the object rather
			// than per appearance; the finalizer removes it.
			if (_deviceInfoService.Platform == NMPlatform.Android)
			{
				_toolbarUpdateToken = Messenger.Subscribe<ToolbarUpdateMessage>(HandleToolbarUpdate);
			}
		}

		#endregion
		#region Overriden properties

		public override string Title => NMResources.GetString("RecipeSearchTitle");

		#endregion
		#region Public properties

		public ToolbarUpdateMessage LastToolbarUpdateMessage
		{
			get => _lastToolbarUpdateMessage;
			set
			{
				_lastToolbarUpdateMessage = value;
				RaisePropertyChanged();
			}
		}

		public bool ShouldShowOfflineHint
		{
			get => _shouldShowOfflineHint;
			set
			{
				_shouldShowOfflineHint = value;
				RaisePropertyChanged();
				// The offline flag is part of what listeners derive from the view state, so the
				// state is re-published even though ViewState itself is unchanged.
				Messenger.Publish(new RecipeSearchViewStateMessage(this, ViewState), NMMessageDeliveryType.Immediately);
				RaisePropertyChanged(() => ShouldShowSearchOverlayList);
			}
		}

		public string OfflineHintTitle => NMResources.GetString("CommonOfflineTitle");
		public string OfflineHintDescription => NMResources.GetString("RecipeSearchOfflineDescription");
		public string RecipeSearchInputHint => NMResources.GetString("RecipeSearchInputHint");
		public string NoSearchResultsTitle => NMResources.GetString("RecipeSearchNoResultsTitle");
		/// <summary>
		/// Formats the localized text with the current input, so it is re-raised whenever the
		/// result list becomes empty.
		/// </summary>
		public string NoSearchResultsDescription => string.Format(NMResources.GetString("RecipeSearchResultsDescription").ToBackslashEscapedString(), RecipeSearchViewInput);
		public string OfflineButtonTitle => NMResources.GetString("CommonOfflineButtonTitle");

		public RecipeSearchViewState ViewState
		{
			get => _viewState;
			// The setter does not publish a message itself; UpdateViewState publishes one after
			// calling it.
			set
			{
				_viewState = value;
				RaisePropertyChanged();
				RaisePropertyChanged(() => IsSearchInProgressForTextSearchHintVisible);
				RaisePropertyChanged(() => ShouldShowSearchOverlayList);
			}
		}

		public int SearchBarCharacterLimit => _configurationService.SearchBarCharacterLimit;

		public override bool ShouldFilterBeVisible
		{
			get
			{
				// Hides the filter while the too-short hint is showing. Example: in TextSearch
				// with input "ab" the hint is visible and the string is too short, so this returns
				// false. With "abc" it falls through to the started-with-empty check.
				if (base.ShouldFilterBeVisible && !(IsSearchInProgressForTextSearchHintVisible && IsSearchStringTooShort))
				{
					return !StartedSearchWithEmptyRecipeSearchViewInput;
				}

				return false;
			}
		}

		public bool ShouldShowRecipeSearchViewInputKeyboardOnceOnNextOccasion
		{
			get
			{
				// Returns the pending value once and resets it, so a view that reads it twice
				// opens the keyboard only on the first read.
				var result = _shouldShowRecipeSearchViewInputKeyboardOnNextOccasion;
				_shouldShowRecipeSearchViewInputKeyboardOnNextOccasion = false;
				return result;
			}
			set
			{
				_shouldShowRecipeSearchViewInputKeyboardOnNextOccasion = value;
				RaisePropertyChanged();
			}
		}

		public string RecipeSearchViewInput
		{
			get => _recipeSearchViewInput;
			set
			{
				// Results are cleared before the equality check, so assigning the same text again
				// still empties the list and starts a new search below.
				InvalidateSearchResults();
				if (_recipeSearchViewInput != value)
				{
					_recipeSearchViewInput = value;
					// Keeps the base class filter term in step with the typed text.
					FilterTerm = value;

					RaisePropertyChanged();
					RaisePropertyChanged(() => IsSearchInProgressForTextSearchHintVisible);
					RaisePropertyChanged(() => ShouldShowSearchOverlayList);
					RaisePropertyChanged(() => SearchInProgressForTextSearchHintTitle);
					RaisePropertyChanged(() => SearchInProgressForTextSearchHintText);
					// Published immediately so other view models mirror the text;
					// HandleRecipeSearchInputMessage ignores messages sent by this type to avoid
					// feeding the value back into this setter.
					Messenger.Publish(new RecipeSearchInputMessage(this, _recipeSearchViewInput), NMMessageDeliveryType.Immediately);

					if (value?.Length > 0)
					{
						CollapseFilterView?.Invoke(this, EventArgs.Empty);
					}
				}
				// Runs for every assignment, including unchanged and empty values;
				// UpdateSearchResultViewItemsBySearching decides whether the input is long enough
				// to search.
				UpdateSearchResultViewItemsBySearching(RecipeSearchViewInput, _filter);
			}
		}

		public bool AreSearchResultsVisible
		{
			get
			{
				if (_deviceInfoService.Platform == NMPlatform.Android)
				{
					// On Android the overlay and the results share the screen, so results count as
					// visible only while the overlay is hidden.
					return !ShouldShowSearchOverlayList && Enumerable.Count<ViewItem>(SearchResultItems) > 0;
				}
				return Enumerable.Count<ViewItem>(SearchResultItems) > 0;
			}
		}

		public override NMObservableCollection<ViewItem> SearchResultItems
		{
			get => base.SearchResultItems;
			set
			{
				base.SearchResultItems = value;
				RaiseAllSearchResultsPropertiesChanged();

				// Null or empty results mean the no-results text may be shown, and it embeds the
				// current input, so it is refreshed here.
				if (SearchResultItems == null || SearchResultItems.Count == 0)
				{
					RaisePropertyChanged(() => NoSearchResultsDescription);
				}
			}
		}

		private bool IsEmptySearchOrFilteredSearchResults
		{
			get
			{
				// A null collection counts as not empty; only an assigned, empty list qualifies.
				return SearchResultItems != null && SearchResultItems.Count == 0;
			}
		}

		public bool ShouldShowFilterYieldsNoResultsInformation
		{
			get
			{
				// Covers the filtered case only: text-search mode has its own no-results hint, and
				// nothing is reported while either search is still running.
				return ViewState != RecipeSearchViewState.TextSearch && IsEmptySearchOrFilteredSearchResults && (!IsInitialSearchInProgress && !IsSubsequentSearchInProgress);
			}
		}

		public string NoFilteredSearchResultsTitle => NMResources.GetString("RecipeSearchNoResultsTitle");
		public string NoFilteredSearchResultsDescription=> NMResources.GetString("RecipeSearchNoResultDescription");

		public bool IsSearchInProgressForTextSearchHintVisible
		{
			get
			{
				// The started-with-empty flag forces the hint on only during the notifications
				// raised by that property's setter, since the setter resets it to false
				// afterwards.
				if (StartedSearchWithEmptyRecipeSearchViewInput)
				{
					return true;
				}
				var viewStateIsTextSearch = ViewState == RecipeSearchViewState.TextSearch;
				var recipeSearchViewInputIsLengthTooShort = !string.IsNullOrEmpty(RecipeSearchViewInput) && RecipeSearchViewInput.Length < MinTextSearchStringLength;
				var isInitialSearch = IsInitialSearchInProgress && !string.IsNullOrEmpty(RecipeSearchViewInput);
				// Example: in TextSearch, input "ab" gives true (too short); "abc" gives true only
				// while the initial search runs; an empty input gives false here because of the
				// IsNullOrEmpty checks.
				return viewStateIsTextSearch && (recipeSearchViewInputIsLengthTooShort || isInitialSearch);
			}
		}

		public bool ShouldShowSearchOverlayList
		{
			get
			{
				if (StartedSearchWithEmptyRecipeSearchViewInput)
				{
					return false;
				}
				var viewStateIsTextSearch = ViewState == RecipeSearchViewState.TextSearch;
				var recipeSearchViewInputIsEmpty = string.IsNullOrEmpty(RecipeSearchViewInput);
				// The recent and trending overlay shows only in text-search mode with an empty
				// input and while online.
				return viewStateIsTextSearch && recipeSearchViewInputIsEmpty && !ShouldShowOfflineHint;
			}
		}

		public SearchOverlayListRecordViewItem[][] SearchOverlayRecords
		{
			get => _SearchOverlayRecords;
			// Holds two arrays on iOS: index 0 is last searched terms, index 1 is trending
			// categories.
			set => SetProperty(ref _SearchOverlayRecords, value);
		}

		public IList<NMListSectionViewItem<ViewItem, ViewItem>> SearchOverlayRecordsViewItems
		{
			get => _searchOverlayRecordsViewItems;
			set
			{
				_searchOverlayRecordsViewItems = value;
				RaisePropertyChanged();
			}
		}

		public string SearchInProgressForTextSearchHintTitle
		{
			get
			{
				// Unlike the hint's visibility check, an empty input also counts as too short
				// here.
				if (IsSearchStringTooShort)
				{
					return NMResources.GetString("RecipeSearchTextSearchHintSearchTermTooShortTitle");
				}
				return NMResources.GetString("RecipeSearchTextSearchHintInProgressTitle");
			}
		}

		public string SearchInProgressForTextSearchHintText
		{
			get
			{
				if (IsSearchStringTooShort)
				{
					return NMResources.GetString("RecipeSearchTextSearchHintSearchTermTooShort");
				}
				return string.Format(NMResources.GetString("RecipeSearchTextSearchHintInProgress").ToBackslashEscapedString(), RecipeSearchViewInput);
			}
		}

		public bool StartedSearchWithEmptyRecipeSearchViewInput
		{
			get => _startedSearchWithEmptyRecipeSearchViewInput;
			set
			{
				// The true value exists only while the notifications below are raised; bindings
				// that read during them see it, and it is false again once the setter returns.
				_startedSearchWithEmptyRecipeSearchViewInput = value;
				RaisePropertyChanged(() => ShouldFilterBeVisible);
				RaisePropertyChanged(() => SearchInProgressForTextSearchHintTitle);
				RaisePropertyChanged(() => SearchInProgressForTextSearchHintText);
				RaiseAllSearchResultsPropertiesChanged();
				_startedSearchWithEmptyRecipeSearchViewInput = false;
			}
		}

		public bool IsNoSearchResultsForTextSearchHintVisible
		{
			get
			{
				var viewStateIsTextSearch = ViewState == RecipeSearchViewState.TextSearch;
				var recipeSearchViewInputIsLongEnough = !string.IsNullOrEmpty(RecipeSearchViewInput) && RecipeSearchViewInput.Length >= MinTextSearchStringLength;
				// Compares a count, so SearchResultItems is expected to be non-null whenever this
				// property is read.
				var searchResultItemsIsEmpty = SearchResultItems.Count == 0;
				return viewStateIsTextSearch && recipeSearchViewInputIsLongEnough && searchResultItemsIsEmpty;
			}
		}

		private bool IsSearchStringTooShort
		{
			get
			{
				// Example: null, "" and "ab" are too short; "abc" is not.
				return string.IsNullOrEmpty(RecipeSearchViewInput) || RecipeSearchViewInput.Length < MinTextSearchStringLength;
			}
		}

		public RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem> SuggestedRecipeContainerViewItem
		{
			get => _suggestedRecipeContainerViewItem;
			set
			{
				_suggestedRecipeContainerViewItem = value;
				RaisePropertyChanged();
			}
		}

		public string SuggestedRecipeTitle => NMResources.GetString("CookbookRecipeSearchSuggestedRecipeTitle");

		#endregion
		#region Commands

		/// <summary>
		/// Each read of a command property builds a new command instance.
		/// </summary>
		public IMvxCommand RecipeSearchByTextCommand => new MvxCommand(() =>
		{
			UpdateViewState(RecipeSearchViewState.TextSearch);
		});

		public IMvxCommand RecipeSearchDoneCommand => new MvxCommand(() =>
		{
			// The term is stored before the flag is set, even when it is empty or whitespace.
			RecipeSearchService.UpdateLatestSearchTerms(RecipeSearchViewInput);
			// Whitespace-only input such as "  " sets the flag, which briefly forces the hint
			// visible and the overlay hidden in the notifications raised by its setter.
			StartedSearchWithEmptyRecipeSearchViewInput = string.IsNullOrWhiteSpace(RecipeSearchViewInput);
			if (_deviceInfoService.Platform == NMPlatform.iOS)
			{
				// Reversed the same way as in UpdateRecipeSearchItems so index 0 keeps the same
				// ordering after a search.
				var lastSearchedRecords = RecipeSearchService.GetLastSearchedTerms().Reverse().Select(x => new SearchOverlayListRecordViewItem(x)).ToArray();
				// This reuses the trending array at index 1 when UpdateRecipeSearchItems has set
				// both arrays on iOS; otherwise the trending array is left empty.
				SearchOverlayRecords = new[] { lastSearchedRecords, SearchOverlayRecords?[1] ?? new SearchOverlayListRecordViewItem[0] };
			}
			else
			{
				// Started without awaiting, so the Android sections are replaced later when the
				// trending categories arrive.
				TransformSearchOverlayRecordsToViewItemsListForAndroid();
			}
		});

		public IMvxCommand SearchItemSelectedCommand => new MvxAsyncCommand<object>(async (obj) =>
		{
			// The three type checks are independent; a trending item and a category item both lead
			// to ShowSearchResultsForCategory, and a recent term fills the input, which starts a
			// text search.
			if (obj is RecipeSearchTrendingViewItem trendingCategoryViewItem)
			{
				await ShowSearchResultsForCategory(trendingCategoryViewItem.RecipeSearchCategory);
			}

			if (obj is RecipeSearchRecentlySearchedViewItem recentlySearchedTerm)
			{
				RecipeSearchViewInput = recentlySearchedTerm.Title;
				Messenger.Publish(new RecipeSearchRecentlySearchedTermClickedMessage(this), NMMessageDeliveryType.Immediately);
			}

			if (!(obj is RecipeSearchCategoryViewItem categoryViewItem))
			{
				return;
			}

			await ShowSearchResultsForCategory(categoryViewItem.Category);
		});

		public IMvxCommand ResetViewStateCommand => new MvxCommand(() =>
		{
			// Order matters: the service is reset first, then clearing the input empties results
			// and searches with an empty string, and only then does the state return to Default.
			RecipeSearchService.Reset();
			RecipeSearchViewInput = string.Empty;
			UpdateViewState(RecipeSearchViewState.Default);
		});

		public IMvxCommand TrendingRecipeSearchTermSelectedCommand => new MvxCommand<RecipeSearchCategoryViewItem>((RecipeSearchCategoryViewItem item) =>
		{
			RecipeSearchViewInput = item.Name.DefaultTranslation;
		});

		/// <summary>
		/// Retrying after going offline is the same full reset as the reset command.
		/// </summary>
		public IMvxCommand RetryAfterOfflineCommand => ResetViewStateCommand;

		public MvxCommand<SearchOverlayListRecordViewItem> SelectSearchOverlayRecordCommand => new MvxCommand<SearchOverlayListRecordViewItem>(SelectLastSearchedRecord);

		/// <summary>
		/// Record types other than LastSearched and Trend are ignored.
		/// </summary>
		private async void SelectLastSearchedRecord(SearchOverlayListRecordViewItem searchOverlayRecord)
		{
			switch (searchOverlayRecord.Type)
			{
				case SearchOverlayListRecordViewItem.RecordType.LastSearched:
					RecipeSearchViewInput = searchOverlayRecord.SearchText;
					break;
				case SearchOverlayListRecordViewItem.RecordType.Trend:
					await ShowSearchResultsForCategory(searchOverlayRecord.Category);
					break;
			}
		}
		#endregion
		#region Public and overriden methods

		protected override string GetFilterIdentifier()
		{
			// Identifier handed to the base class for this screen's filter.
			return "Search";
		}

		protected override void FilterRecipes(RecipeFilter filter)
		{
			// Searches with the current input and the _filter field, following the same path as
			// typing.
			UpdateSearchResultViewItemsBySearching(RecipeSearchViewInput, _filter);
		}

		protected async override Task OnInternetAvailabilityChanged(bool isInternetAvailable)
		{
			// The base handler runs first, then the offline flag is updated, which re-publishes
			// the view state and refreshes the overlay.
			await base.OnInternetAvailabilityChanged(isInternetAvailable);

			ShouldShowOfflineHint = !isInternetAvailable;
		}

		protected override void OnWillStartSearching()
		{
			base.OnWillStartSearching();

			// These derived flags depend on the base class's search-in-progress state, so they are
			// re-raised when a search starts and again when it ends.
			RaisePropertyChanged(() => IsSearchInProgressForTextSearchHintVisible);
			RaisePropertyChanged(() => ShouldFilterBeVisible);
			RaisePropertyChanged(() => ShouldShowSearchOverlayList);
			RaisePropertyChanged(() => ShouldShowFilterYieldsNoResultsInformation);
		}

		protected override void OnDidFinishSearching()
		{
			base.OnDidFinishSearching();

			RaisePropertyChanged(() => IsSearchInProgressForTextSearchHintVisible);
			RaisePropertyChanged(() => ShouldFilterBeVisible);
			RaisePropertyChanged(() => IsInitialSearchInProgress);
			RaisePropertyChanged(() => ShouldShowSearchOverlayList);
			RaisePropertyChanged(() => ShouldShowFilterYieldsNoResultsInformation);
		}

		#endregion
		#region Private Methods

		public override void Start()
		{
			base.Start();

			// The filters subscription is made once in Start and stays for the object's life,
			// unlike the per-appearance subscriptions.
			SubscribeToLifetimeMessages();
		}

		private void SubscribeToLifetimeMessages()
		{
			_recipeFiltersUpdatedToken = Messenger.Subscribe<RecipeFiltersUpdatedMessage>(HandleRecipeFiltersUpdated);
		}

		public override void OnViewModelWillAppear()
		{
			base.OnViewModelWillAppear();

			// Subscriptions come first so messages sent while the overlay and suggestions load
			// already reach this object.
			SubscribeToMessages();
			// Both loads are started without awaiting, so the overlay and suggested recipes fill
			// in asynchronously.
			UpdateRecipeSearchItems();
			CreateSuggestedRecipeViewItems();
			RaisePropertyChanged(() => ShouldShowSearchOverlayList);
			// Re-raised on Android so a newly shown view picks up the toolbar state received while
			// it was hidden.
			if (_deviceInfoService.Platform == NMPlatform.Android && _lastToolbarUpdateMessage != null)
			{
				RaisePropertyChanged(() => LastToolbarUpdateMessage);
			}
		}

		public override void OnViewModelWillDisappear()
		{
			base.OnViewModelWillDisappear();

			// The five messages handled while visible stop arriving once the screen disappears.
			UnsubscribeFromMessages();
		}

		private void SubscribeToMessages()
		{
			if (_showInputKeyboardToken == null)
			{
				_showInputKeyboardToken = Messenger.Subscribe<RecipeSearchShowInputKeyboardMessage>(HandleShowInputKeyboardMessage);
			}

			if (_recipeSearchInputToken == null)
			{
				_recipeSearchInputToken = Messenger.Subscribe<RecipeSearchInputMessage>(HandleRecipeSearchInputMessage);
			}

			if (_recipeSearchByTextCommandToken == null)
			{
				_recipeSearchByTextCommandToken = Messenger.Subscribe<RecipeSearchByTextCommandMessage>(HandleRecipeSearchByTextCommandMessage);
			}

			if (_recipeSearchResetViewStateCommandToken == null)
			{
				_recipeSearchResetViewStateCommandToken = Messenger.Subscribe<RecipeSearchResetViewStateCommandMessage>(HandleRecipeSearchResetViewStateCommandMessage);
			}

			if (_recipeSearchAddRecentylSearchedTermCommandToken == null)
			{
				_recipeSearchAddRecentylSearchedTermCommandToken = Messenger.Subscribe<RecipeSearchAddRecentlySearchedTermCommandMessage>(HandleRecipeSearchAddRecentylSearchedTermCommandMessage);
			}
		}

		private void UnsubscribeFromMessages()
		{
			if (_showInputKeyboardToken != null)
			{
				Messenger.Unsubscribe<RecipeSearchShowInputKeyboardMessage>(_showInputKeyboardToken);
				_showInputKeyboardToken = null;
			}

			if (_recipeSearchInputToken != null)
			{
				Messenger.Unsubscribe<RecipeSearchInputMessage>(_recipeSearchInputToken);
				_recipeSearchInputToken = null;
			}

			if (_recipeSearchByTextCommandToken != null)
			{
				Messenger.Unsubscribe<RecipeSearchByTextCommandMessage>(_recipeSearchByTextCommandToken);
				_recipeSearchByTextCommandToken = null;
			}

			if (_recipeSearchResetViewStateCommandToken != null)
			{
				Messenger.Unsubscribe<RecipeSearchResetViewStateCommandMessage>(_recipeSearchResetViewStateCommandToken);
				_recipeSearchResetViewStateCommandToken = null;
			}

			if (_recipeSearchAddRecentylSearchedTermCommandToken != null)
			{
				Messenger.Unsubscribe<RecipeSearchAddRecentlySearchedTermCommandMessage>(_recipeSearchAddRecentylSearchedTermCommandToken);
				_recipeSearchAddRecentylSearchedTermCommandToken = null;
			}
		}

		private void HandleShowInputKeyboardMessage(RecipeSearchShowInputKeyboardMessage message)
		{
			RequestUserInterfaceDependentAction(() =>
			{
				ShouldShowRecipeSearchViewInputKeyboardOnceOnNextOccasion = true;
			});
		}

		private void HandleRecipeSearchInputMessage(RecipeSearchInputMessage message)
		{
			// Checks the sender's type, so input messages from any RecipeSearchViewModel, this one
			// included, are ignored.
			if (!(message.Sender is RecipeSearchViewModel))
			{
				RecipeSearchViewInput = message.RecipeSearchInput;
			}
		}

		private void HandleRecipeSearchByTextCommandMessage(RecipeSearchByTextCommandMessage message)
		{
			RecipeSearchByTextCommand.Execute(null);
		}

		private void HandleRecipeSearchResetViewStateCommandMessage(RecipeSearchResetViewStateCommandMessage message)
		{
			ResetViewStateCommand.Execute(null);
		}

		private void HandleRecipeSearchAddRecentylSearchedTermCommandMessage(RecipeSearchAddRecentlySearchedTermCommandMessage message)
		{
			RecipeSearchDoneCommand.Execute(null);
		}

		private void HandleRecipeFiltersUpdated(RecipeFiltersUpdatedMessage message)
		{
			// Exact type match: only filter changes made in the results screen refresh this
			// screen's filters.
			if (message.Sender.GetType() != typeof(RecipeSearchResultsViewModel))
			{
				return;
			}
			RefreshFilters();
		}

		private void HandleToolbarUpdate(ToolbarUpdateMessage message)
		{
			LastToolbarUpdateMessage = message;
		}

		private async Task TransformSearchOverlayRecordsToViewItemsListForAndroid()
		{
			// Always three sections in this order: recent terms, trending, then a spacer item.
			// Empty sections are still added when there is no data.
			var overlayItemsList = new List<NMListSectionViewItem<ViewItem, ViewItem>>();
			overlayItemsList.Add(GetLastSearchedRecordsSection());
			overlayItemsList.Add(await GetTrendingSection());
			overlayItemsList.Add(GetInvisibleSpaceToProvideScrollabilitySection());
			SearchOverlayRecordsViewItems = overlayItemsList;
		}

		private NMListSectionViewItem<ViewItem, ViewItem> GetLastSearchedRecordsSection()
		{
			var recentlySearchedTerms = RecipeSearchService.GetLastSearchedTerms();
			// No header when there are no recent terms, so the section renders as empty.
			if (recentlySearchedTerms.Count == 0)
			{
				return new NMListSectionViewItem<ViewItem, ViewItem>();
			}
			var overlayHeaderViewItemRecentlySearched = new RecipeSearchRecentlySearchedHeaderViewItem(NMResources.GetString("RecipeSearchLastSearchedRecordsHeader"));
			var recentlySearchedItemsList = new List<ViewItem>();
			foreach (var recentlySearched in recentlySearchedTerms)
			{
				var recentlySearchedTermOverlayRecord = new RecipeSearchRecentlySearchedViewItem(recentlySearched)
				{
					ViewItemClickedCommand = SearchItemSelectedCommand
				};
				recentlySearchedItemsList.Add(recentlySearchedTermOverlayRecord);
			}
			// Reversed to match the iOS path, which also reverses GetLastSearchedTerms.
			recentlySearchedItemsList.Reverse();
			return new NMListSectionViewItem<ViewItem, ViewItem>()
			{
				Header = overlayHeaderViewItemRecentlySearched,
				Items = recentlySearchedItemsList
			};
		}

		private async Task<NMListSectionViewItem<ViewItem, ViewItem>> GetTrendingSection()
		{
			// ConfigureAwait(false) means the code after this await, and the property set in the
			// caller, may run off the calling thread.
			var trendingSearchCategories = await _recipeCategoryProcessService.GetTrendingRecipeSearchCategories().ConfigureAwait(false);
			if (trendingSearchCategories.Count == 0)
			{
				return new NMListSectionViewItem<ViewItem, ViewItem>();
			}
			var overlayHeaderViewItemTrending = new RecipeSearchTrendingHeaderViewItem(NMResources.GetString("RecipeSearchTrendingSearchTermHeader"));
			var trendingItemsList = new List<ViewItem>();
			foreach (var category in trendingSearchCategories)
			{
				var trendingTermOverlayRecord = new RecipeSearchTrendingViewItem(category)
				{
					ViewItemClickedCommand = SearchItemSelectedCommand
				};
				trendingItemsList.Add(trendingTermOverlayRecord);
			}

			return new NMListSectionViewItem<ViewItem, ViewItem>()
			{
				Header = overlayHeaderViewItemTrending,
				Items = trendingItemsList
			};
		}

		private NMListSectionViewItem<ViewItem, ViewItem> GetInvisibleSpaceToProvideScrollabilitySection()
		{
			// One invisible item gives the list extra room so it can scroll.
			var items = new List<ViewItem>() { new RecipeSearchInvisibleSpaceViewItem() };
			return new NMListSectionViewItem<ViewItem, ViewItem>()
			{
				Items = items
			};
		}

		private void UpdateViewState(RecipeSearchViewState viewState, bool ommitInvalidatingSearchResults = false)
		{
			// Collapse is requested each time text search is requested, even when the state is
			// already TextSearch.
			if (viewState == RecipeSearchViewState.TextSearch)
			{
				CollapseFilterView?.Invoke(this, EventArgs.Empty);
			}

			if (viewState != ViewState)
			{
				ViewState = viewState;
				Messenger.Publish(new RecipeSearchViewStateMessage(this, viewState), NMMessageDeliveryType.Immediately);
				// Callers can keep the current results when switching state; by default the list
				// is cleared, which also re-publishes the view state through the SearchResultItems
				// setter.
				if (!ommitInvalidatingSearchResults)
				{
					InvalidateSearchResults();
				}
			}
		}

		private void InvalidateSearchResults()
		{
			// Assigns a new empty collection instead of clearing the old one, so the setter's
			// notifications fire.
			SearchResultItems = new NMObservableCollection<ViewItem>();
		}

		private void RaiseAllSearchResultsPropertiesChanged()
		{
			// Every change to the result list republishes the current view state, so listeners
			// re-evaluate alongside the raised properties below.
			Messenger.Publish(new RecipeSearchViewStateMessage(this, ViewState), NMMessageDeliveryType.Immediately);
			RaisePropertyChanged(() => IsSearchInProgressForTextSearchHintVisible);
			RaisePropertyChanged(() => ShouldShowSearchOverlayList);
			RaisePropertyChanged(() => AreSearchResultsVisible);
			RaisePropertyChanged(() => IsNoSearchResultsForTextSearchHintVisible);
			RaisePropertyChanged(() => ShouldShowFilterYieldsNoResultsInformation);
		}

		private async Task UpdateSearchResultViewItemsBySearching(string searchString, RecipeFilter filter)
		{
			RecipeSearchParams searchParams = new RecipeSearchParams(searchString);
			// The filter criteria are added to the parameters before any length check, so the
			// filter work happens even when the search is skipped.
			await _filterProcessService.AddFilterCriteriaToSearchParams(filter, searchParams);
			RaisePropertyChanged(() => ShouldFilterBeVisible);
			var viewStateIsTextSearch = ViewState == RecipeSearchViewState.TextSearch;
			var recipeSearchViewInputIsLengthTooShort = !string.IsNullOrEmpty(RecipeSearchViewInput) && RecipeSearchViewInput.Length < MinTextSearchStringLength;
			// Example: in TextSearch, "ab" returns without searching; "abc" or an empty input goes
			// on to search. Outside TextSearch any length is searched.
			if (viewStateIsTextSearch && recipeSearchViewInputIsLengthTooShort)
			{
				return;
			}
			// The same search path serves typing, filter refreshes and the empty search after a
			// reset.
			await SearchAndUpdateSearchResultItems(searchParams, TextSearchDelayInMilis);
		}

		private async Task UpdateRecipeSearchItems()
		{
			if (_deviceInfoService.Platform == NMPlatform.iOS)
			{
				// Recent terms are reversed, and trending categories are kept in service order;
				// the pair replaces SearchOverlayRecords at once.
				var lastSearchedRecords = RecipeSearchService.GetLastSearchedTerms().Reverse().Select(x => new SearchOverlayListRecordViewItem(x)).ToArray();
				var trendingCategories = await _recipeCategoryProcessService.GetTrendingRecipeSearchCategories().ConfigureAwait(false);
				var trendingRecords = trendingCategories.Select(x => new SearchOverlayListRecordViewItem(x)).ToArray();
				SearchOverlayRecords = new[] { lastSearchedRecords, trendingRecords };
			}
			else
			{
				TransformSearchOverlayRecordsToViewItemsListForAndroid();
			}
		}

		private async Task ShowSearchResultsForCategory(RecipeSearchCategory category)
		{
			// A null category is ignored, and so is a second call while one is still running,
			// because the flag is set before the first await.
			if (_isCategorySearchInProgress || category == null)
			{
				return;
			}
			_isCategorySearchInProgress = true;

			try
			{
				var numberOfSearchResultsDescription = RecipeSearchService.NumberOfSearchResultsDescription;
				var title = category.Name.DefaultTranslation;
				// The category goes through the data container, and what SaveData returns is
				// passed to the results screen along with the title and result-count text.
				var input = new RecipeSearchResultsViewModel.Input(numberOfSearchResultsDescription, title, _dataContainerService.SaveData(category));
				ShowViewModel<RecipeSearchResultsViewModel>(input);
				// Tracking runs after navigation is requested; a failure here is reported but does
				// not undo the navigation.
				await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingSearchFilterAction"), title, null);
			}
			catch (Exception ex)
			{
				_exceptionReportingService.ReportException(ex);
			}
			finally
			{
				// Cleared in finally so a failed navigation or tracking call does not block later
				// category taps.
				_isCategorySearchInProgress = false;
			}
		}

		private async Task CreateSuggestedRecipeViewItems()
		{
			IList<Recipe> suggestedRecipes = new List<Recipe>();
			try
			{
				// A failure is logged and the empty list is kept, so the screen still gets a
				// container.
				suggestedRecipes = await _recipeProcessService.GetSuggestedRecipes();
			}
			catch (Exception ex)
			{
				Mvx.TaggedError(MvxTraceTag, $"Failed to retrieve suggested recipes, swallowing exception: {ex.Message}");
			}

			if (suggestedRecipes != null && suggestedRecipes.Count > 0)
			{
				var suggestedRecipeViewItems = new List<RecipeSmallViewItem>();
				foreach (var suggestedRecipe in suggestedRecipes)
				{
					suggestedRecipeViewItems.Add(new RecipeSmallViewItem(suggestedRecipe));
				}
				SuggestedRecipeContainerViewItem = _commonViewItemsGeneratorService.CreateDoubleRecipeContainerViewItem(suggestedRecipeViewItems);
			}
			else
			{
				// An empty container instead of null, so bindings always receive an object.
				SuggestedRecipeContainerViewItem = new RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem>(new List<RecipeSmallQuadContainerViewItem>());
			}
		}

		#endregion
		#region De-Constructor

		~RecipeSearchViewModel()
		{
			// Mirrors the Android-only subscription made in the constructor.
			if (_deviceInfoService.Platform == NMPlatform.Android)
			{
				Messenger.Unsubscribe<ToolbarUpdateMessage>(_toolbarUpdateToken);
				_toolbarUpdateToken = null;
			}
		}

		#endregion
	}
}
