/*
 * Shows the results of a recipe search, optionally limited to one category and refined by the
 * user's filter. Init reads the search context out of the data container service; when that
 * context is a RecipeSearchCategory, its Oid restricts every later search. Applying a filter
 * builds fresh search params and runs the search. It then sets the title to the result-count text
 * and re-raises the empty-result properties. Appearing and disappearing publish messages that tell
 * listeners whether this view is visible.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class RecipeSearchResultsViewModel : AbstractRecipeSearchResultsDisplayingViewModel
    {
        #region Navigation Input

        /// <summary>
        /// These are the navigation parameters; the search context itself is passed indirectly,
        /// through a data-container key.
        /// </summary>
        public class Input
        {
            public Input ()
            {
            }

            public Input (string title, string subTitle, string recipeSearchContextDataContainerKey)
            {
                Title = title;
                SubTitle = subTitle;
                RecipeSearchContextDataContainerKey = recipeSearchContextDataContainerKey;
            }

            public string Title { get; private set; }

            public string SubTitle { get; private set; }

            public string RecipeSearchContextDataContainerKey { get; private set; }
        }

        #endregion

        private RecipeSearchCategory _searchCategory;

        private string _title;

        public RecipeSearchResultsViewModel(INMDataContainerService dataContainerService, IExceptionReportingService exceptionReportingService, IRecipeProcessService recipeProcessService, IAuthenticationProcessService authenticationProcessService, IRecipeFilterProcessService filterProcessService, INMDeviceInfoService deviceInfoService, IRecipeSearchService recipeSearchService) 
            : base(dataContainerService, exceptionReportingService, recipeProcessService, authenticationProcessService, filterProcessService, deviceInfoService, recipeSearchService)
        {
        }

        public void Init (Input input)
        {
            Title = input.SubTitle;
            SubTitle = input.SubTitle;
            object searchContext;
            // If the context is missing or of another type, _searchCategory stays null, and
            // searches then run without any category restriction.
            if (_dataContainerService.TryGetData(input.RecipeSearchContextDataContainerKey, true, out searchContext))
            {
                RecipeSearchCategory searchCategory = searchContext as RecipeSearchCategory;
                if (searchCategory != null)
                {
                    _searchCategory = searchCategory;
                }
            }
        }

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();
            // This is paired with the false message in OnViewModelWillDisappear, so listeners see
            // true only while this view is showing.
            Messenger.Publish(new BackNavigatableViewModelIsVisibleMessage(this, true), NMMessageDeliveryType.Immediately);
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();
            Messenger.Publish(new BackNavigatableViewModelIsVisibleMessage(this, false), NMMessageDeliveryType.Immediately);
        }

        #region Properties

        public override string Title 
        { 
            get
            {
                return _title;
            }
            set
            { 
                _title = value;
                // Setting the title raises a change notification, so when a filtered search
                // replaces it, bindings pick up the new text.
                RaisePropertyChanged(nameof(Title));
            }
        }
		
		public string SubTitle { get; private set; }

        public bool ShouldShowSearchResults
        {
            get
            {
                // Results are hidden while offline even if items were loaded earlier;
                // OnInternetAvailabilityChanged re-raises this property so the view follows
                // connectivity.
                return SearchResultItems != null && SearchResultItems.Count > 0 && IsInternetConnectionAvailable;
            }
        }

        protected override async Task OnInternetAvailabilityChanged(bool isInternetAvailable)
        {
            await base.OnInternetAvailabilityChanged(isInternetAvailable);
            RaisePropertyChanged(() => ShouldShowSearchResults);
        }

        #endregion

        #region Commands

        public IMvxCommand CloseCommand
        {
            get
            {
                // A new command is created each time this property is read.
                return new MvxCommand(() => 
                    {
                        Close(this);
                    });
            }
        }

        #endregion

        protected override void OnWillStartSearching()
        {
            base.OnWillStartSearching();

            // Setting the items to null makes IsEmptySearchOrFilteredSearchResults read false, so
            // the no-results notice stays hidden while an initial search runs.
            if (IsInitialSearchInProgress)
            {
                SearchResultItems = null;
            }

            RaisePropertyChanged(() => ShouldShowFilterYieldsNoResultsInformation);
        }

        protected override string GetFilterIdentifier()
        {
            return "Search";
        }

        protected override void FilterRecipes(RecipeFilter filter)
        {
            UpdateSearchResultViewItemsBySearchingWithFilter(filter);
        }

        public bool IsEmptySearchOrFilteredSearchResults
        {
            get
            {
                // Null counts as not empty; only an actual list with zero items makes this true.
                return SearchResultItems != null && SearchResultItems.Count == 0;
            }
        }

        public bool ShouldShowFilterYieldsNoResultsInformation
        {
            get
            {
                // The notice shows only when no search is running and the last one returned zero
                // items.
                return IsEmptySearchOrFilteredSearchResults && !IsInitialSearchInProgress && !IsSubsequentSearchInProgress;
            }
        }

        public string NoFilteredSearchResutlsTitle
        {
            get
            {
                return NMResources.GetString(ResourceIds.RecipeSearchNoResultsTitle);
            }
        }

        public string NoFilteredSearchResultsDescription
        {
            get
            {
                return NMResources.GetString(ResourceIds.RecipeSearchNoResultDescription);
            }
        }

        private async Task UpdateSearchResultViewItemsBySearchingWithFilter(RecipeFilter filter)
        {
            RecipeSearchParams searchParams = new RecipeSearchParams();
			// Without a category from Init, only the filter criteria constrain the search.
			if (_searchCategory != null)
			{
				searchParams.CategoryOids.Add(_searchCategory.Oid);
			}

            await _filterProcessService.AddFilterCriteriaToSearchParams(filter, searchParams);

            await SearchAndUpdateSearchResultItems(searchParams, 0);
            // The count text is read after the search completes, so it reflects that search's
            // total.
            this.Title = this.RecipeSearchService.NumberOfSearchResultsDescription;
            // Both properties are re-raised so that the empty-state notice is re-evaluated against
            // the new items.
            RaisePropertyChanged (() => IsEmptySearchOrFilteredSearchResults);
            RaisePropertyChanged (() => ShouldShowFilterYieldsNoResultsInformation);
        }

        protected override async Task TrackScreenView()
        {
            await _tealiumTrackingService.TrackScreenView(GetType().Name, "Suchresultate");
        }

        public void SendToolbarUpdateMessage(ToolbarUpdateMessage message)
        {
            // Publishes the given toolbar message with immediate delivery to listeners on the
            // messenger.
            Messenger.Publish(message, NMMessageDeliveryType.Immediately);
        }
    }
}
