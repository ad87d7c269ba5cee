using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core.Device;

namespace CydeRo.Core
{
    /// <summary>
    /// Base for the screens that list recipe search results. A search replaces the list with the
    /// first page of results; scrolling near the end of the loaded results fetches the next page,
    /// shown as a loading item at the end of the list until it arrives.
    /// </summary>
    public abstract class AbstractRecipeSearchResultsDisplayingViewModel : FilterViewModel
    {
        protected readonly INMDataContainerService _dataContainerService;
        protected readonly IExceptionReportingService _exceptionReportingService;
        protected readonly IRecipeProcessService _recipeProcessService;
        private readonly IAuthenticationProcessService _authenticationProcessService;

        private NMObservableCollection<ViewItem> _searchResultItems;
        private bool _isInitialSearchInProgress;
        private bool _isSubsequentSearchInProgress;
        /// <summary>
        /// Belongs to the latest search; a newer search cancels it, so the results of an older
        /// one are dropped.
        /// </summary>
        private CancellationTokenSource _searchCancellationTokenSource;

        protected AbstractRecipeSearchResultsDisplayingViewModel(INMDataContainerService dataContainerService, IExceptionReportingService exceptionReportingService, IRecipeProcessService recipeProcessService, IAuthenticationProcessService authenticationProcessService, IRecipeFilterProcessService filterProcessService, INMDeviceInfoService deviceInfoService, IRecipeSearchService recipeSearchService)
            : base(filterProcessService, deviceInfoService)
        {
            _dataContainerService = dataContainerService;
            _exceptionReportingService = exceptionReportingService;
            _recipeProcessService = recipeProcessService;
            _authenticationProcessService = authenticationProcessService;
            RecipeSearchService = recipeSearchService;
        }

        protected string MvxTraceTag => GetType().Name;

        public IRecipeSearchService RecipeSearchService { get; private set; }

        /// <summary>
        /// Null until a search has produced results; an empty list means the search found nothing.
        /// </summary>
        public virtual NMObservableCollection<ViewItem> SearchResultItems
        {
            get { return _searchResultItems; }
            set
            {
                _searchResultItems = value;
                RaisePropertyChanged(() => SearchResultItems);
            }
        }

        public bool IsInitialSearchInProgress
        {
            get { return _isInitialSearchInProgress; }
            private set
            {
                _isInitialSearchInProgress = value;
                RaisePropertyChanged(() => IsInitialSearchInProgress);
            }
        }

        public bool IsSubsequentSearchInProgress
        {
            get { return _isSubsequentSearchInProgress; }
            private set
            {
                _isSubsequentSearchInProgress = value;
                RaisePropertyChanged(() => IsSubsequentSearchInProgress);
            }
        }

        /// <summary>
        /// Takes the last visible position of the list and loads the next page once the search
        /// service says that position is close enough to the end.
        /// </summary>
        public IMvxCommand ShowSubsequentSearchResultsCommand => new MvxAsyncCommand<int>(ShowSubsequentSearchResults);

        protected virtual void OnWillStartSearching()
        {
        }

        protected virtual void OnDidFinishSearching()
        {
        }

        /// <summary>
        /// Starts a new search, cancelling any search still running or waiting for its delay, and
        /// replaces SearchResultItems with the first page. Errors are reported, and leave the list
        /// as OnWillStartSearching left it.
        /// </summary>
        protected async Task SearchAndUpdateSearchResultItems(RecipeSearchParams searchParams, int delayMillis)
        {
            _searchCancellationTokenSource?.Cancel();
            var cancellationTokenSource = new CancellationTokenSource();
            _searchCancellationTokenSource = cancellationTokenSource;

            IsSubsequentSearchInProgress = false;
            IsInitialSearchInProgress = true;
            OnWillStartSearching();

            try
            {
                var recipes = await RecipeSearchService.SearchForRecipes(searchParams, cancellationTokenSource.Token, delayMillis);
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }

                var searchResultItems = new NMObservableCollection<ViewItem>();
                searchResultItems.InsertRange(0, CreateSearchResultViewItems(recipes));
                SearchResultItems = searchResultItems;
            }
            catch (Exception e)
            {
                // A search cancelled by a newer one ends silently.
                if (!cancellationTokenSource.IsCancellationRequested)
                {
                    _exceptionReportingService.ReportException(e);
                }
            }
            finally
            {
                // A newer search has taken over the flags and will finish them itself.
                if (cancellationTokenSource == _searchCancellationTokenSource)
                {
                    IsInitialSearchInProgress = false;
                    OnDidFinishSearching();
                }
            }
        }

        private async Task ShowSubsequentSearchResults(int lastVisiblePosition)
        {
            var searchResultItems = SearchResultItems;
            var cancellationTokenSource = _searchCancellationTokenSource;
            // One page at a time, and only after a search of this screen has produced results.
            if (IsInitialSearchInProgress || IsSubsequentSearchInProgress || searchResultItems == null || cancellationTokenSource == null
                || !RecipeSearchService.ShouldLoadNextPageAtIndex(lastVisiblePosition))
            {
                return;
            }

            var loadNextPageViewItem = new RecipeSearchLoadNextPageViewItem();
            IsSubsequentSearchInProgress = true;
            searchResultItems.Add(loadNextPageViewItem);
            OnWillStartSearching();

            try
            {
                var recipes = await RecipeSearchService.LoadNextPageOfResults(cancellationTokenSource.Token);
                searchResultItems.Remove(loadNextPageViewItem);
                if (!cancellationTokenSource.IsCancellationRequested)
                {
                    searchResultItems.InsertRange(searchResultItems.Count, CreateSearchResultViewItems(recipes));
                }
            }
            catch (Exception e)
            {
                searchResultItems.Remove(loadNextPageViewItem);
                if (!cancellationTokenSource.IsCancellationRequested)
                {
                    _exceptionReportingService.ReportException(e);
                }
            }
            finally
            {
                if (cancellationTokenSource == _searchCancellationTokenSource)
                {
                    IsSubsequentSearchInProgress = false;
                    OnDidFinishSearching();
                }
            }
        }

        private IList<ViewItem> CreateSearchResultViewItems(IList<Recipe> recipes)
        {
            return (recipes ?? new List<Recipe>()).Select(recipe => (ViewItem)CreateSearchResultViewItem(recipe)).ToList();
        }

        private RecipeSearchViewItem CreateSearchResultViewItem(Recipe recipe)
        {
            var viewItem = new RecipeSearchViewItem(recipe);
            viewItem.ItemClickCommand = new MvxCommand(() =>
            {
                // The recipe is handed over through the data container, as on the other recipe
                // lists.
                ShowViewModel<RecipeDetailsViewModel>(new RecipeDetailsViewModel.Input(_dataContainerService.SaveData(viewItem.Recipe)));
            });
            viewItem.ToggleFavoriteCommand = new MvxAsyncCommand(async () =>
            {
                await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
                {
                    viewItem.IsFavorite = !viewItem.IsFavorite;
                    await _recipeProcessService.UpdateRecipesFavoriteState(viewItem.Recipe);
                    await TrackFavoriteSelectionEvent(viewItem.IsFavorite);
                });

                // Lets the other recipe lists, e.g. the cookbook, pick up the change.
                Messenger.Publish(new UserUpdatedMessage(this, true));
            });
            return viewItem;
        }
    }
}
