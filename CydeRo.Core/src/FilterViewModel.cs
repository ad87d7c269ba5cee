/*
 * Drives a recipe filter screen: it loads a stored RecipeFilter through the filter process
 * service, turns its categories into section view items, and keeps a capped list of selected chips
 * in step with the items' selection flags. A tap on an item goes through FilterItemClickedCommand,
 * which updates the selection, writes the filter back, asks the derived class to filter recipes,
 * tracks the pick and publishes RecipeFiltersUpdatedMessage. Loads run on internet changes and
 * through RefreshFilters, and resets run through ResetFilterCommand; both end in
 * UpdateViewItemsWithFilter, the shared step that rebuilds the sections and reruns filtering.
 * Derived classes supply the filter identifier and the actual recipe filtering, and can hold
 * filtering back with the omit flag.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Core.Core;
using QuasaDex.Network.Core;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;
using System.Collections.Generic;

namespace CydeRo.Core
{
    public abstract class FilterViewModel : TrackingViewModel
    {
        const int MaximumNumberOfSelectedFilters = 8;
        const string filterButtonSelectedOffsetText = "    ";

        /// <summary>
        /// Replaced by each load and reset; the section view items wrap this filter's item objects,
        /// so they match it only after UpdateViewItemsWithFilter has rebuilt them.
        /// </summary>
        protected RecipeFilter _filter;
        /// <summary>
        /// When true, UpdateViewItemsWithFilter skips rebuilding sections and calling
        /// FilterRecipes; the reset and item-click commands clear it, and nothing in this class
        /// sets it to true.
        /// </summary>
        protected bool _shouldOmmitFilteringUntilNextFilterChange;
        private string MvxTraceTag => "FilterViewModel";

        protected readonly IRecipeFilterProcessService _filterProcessService;
        protected readonly INMDeviceInfoService _deviceInfoService;
        /// <summary>
        /// Taken once at construction and used by saves, while loads and resets call
        /// GetFilterIdentifier again each time.
        /// </summary>
        string _filterIdentifier;

        /// <summary>
        /// Stays null until the first Start, which is what lets SubscribeToUserUpdatedMessages
        /// subscribe only once.
        /// </summary>
        MvxSubscriptionToken _userUpdatedMessageToken;

        protected FilterViewModel(IRecipeFilterProcessService filterProcessService, INMDeviceInfoService deviceInfoService)
        {
            _filterProcessService = filterProcessService;
            _deviceInfoService = deviceInfoService;
            _filter = new RecipeFilter();
            _filterIdentifier = GetFilterIdentifier();
        }

        public override void Start()
        {
            base.Start();
            // The subscription is tied to Start, and the null check in
            // SubscribeToUserUpdatedMessages keeps a second Start from adding another handler.
            SubscribeToUserUpdatedMessages();
        }

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();
            // ShouldFilterBeVisible is re-announced on Android before the view appears and, in
            // OnViewModelDidAppear, on iOS after it appears, so each platform gets one appear
            // notice.
            if (_deviceInfoService.Platform == NMPlatform.Android)
            { 
                RaisePropertyChanged(() => ShouldFilterBeVisible);
            }
        }

        public override void OnViewModelDidAppear()
        {
            base.OnViewModelDidAppear();
            if (_deviceInfoService.Platform == NMPlatform.iOS)
            {
                RaisePropertyChanged(() => ShouldFilterBeVisible);
            }
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();
            // Raised on every platform so bindings re-read visibility as the view leaves.
            RaisePropertyChanged(() => ShouldFilterBeVisible);
        }

        /// <summary>
        /// Called from the constructor and again on each load and reset; the result keys the filter
        /// in the process service.
        /// </summary>
        protected abstract string GetFilterIdentifier();
        /// <summary>
        /// Invoked after every selection change, section rebuild and foreign user update, always
        /// with the current filter.
        /// </summary>
        protected abstract void FilterRecipes(RecipeFilter filter);

        #region EventHandling

        /// <summary>
        /// Raised with empty arguments each time FilterHeaderClickedCommand runs.
        /// </summary>
        public event EventHandler ExpandFilterView;

        #endregion

#region Properties

        string _title;
        public override string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        protected string _filterTerm;
        public virtual string FilterTerm
        {
            get
            {
                return _filterTerm;
            }
            set
            {
                _filterTerm = value;
                // Only FilterWidgetTitle is announced, because the title depends on whether a term
                // is set; FilterTerm itself is not raised here.
                RaisePropertyChanged(() => FilterWidgetTitle);
            }
        }

        public string FilterWidgetTitle
        {
            get
            {
                string filterWidgetTitle;
                string filterTerm = FilterTerm;
                // Selected filters win over a search term: with term "soup" and one item selected
                // the title is the CommonFilter string, with "soup" alone it is
                // RecipeSearchResults, and with neither it is CommonAllRecipes.
                if (IsAnyFilterSelected)
                {
                    filterWidgetTitle = NMResources.GetString("CommonFilter");
                }
                else if(!string.IsNullOrEmpty(filterTerm))
                {
                    filterWidgetTitle = NMResources.GetString("RecipeSearchResults");
                }
                else
                {
                    filterWidgetTitle = NMResources.GetString("CommonAllRecipes");
                }
                return filterWidgetTitle;
            }
        }

        string _filterWidgetRecipeCount;
        public string FilterWidgetRecipeCount
        {
            get
            {
                return _filterWidgetRecipeCount;
            }
            set
            {
                _filterWidgetRecipeCount = value;
                RaisePropertyChanged(nameof(FilterWidgetRecipeCount));
            }
        }

        IList<NMListSectionViewItem<RecipeFilterItemViewItem, RecipeFilterCategoryViewItem>> _filterCategoryViewItems;
        public IList<NMListSectionViewItem<RecipeFilterItemViewItem, RecipeFilterCategoryViewItem>> FilterCategoryViewItems
        {
            get
            {
                return _filterCategoryViewItems;
            }
            set
            {
                _filterCategoryViewItems = value;
                RaisePropertyChanged(nameof(FilterCategoryViewItems));
            }
        }

        /// <summary>
        /// Chips for the picked items, in pick order; on save this order becomes the filter's
        /// SelectedFilterItems.
        /// </summary>
        MvxObservableCollection<RecipeFilterItemViewItem> _selectedFilters = new MvxObservableCollection<RecipeFilterItemViewItem>();
        public MvxObservableCollection<RecipeFilterItemViewItem> SelectedFilters
        {
            get { return _selectedFilters; }
            private set
            {
                _selectedFilters = value;
                RaisePropertyChanged(() => SelectedFilters);
            }
        }

        public bool IsAnyFilterSelected
        {
            get
            {
                // Reads the items' IsSelected flags in the current model, so it follows view-item
                // toggles before any save.
                return _filter.IsAnyFilterSelected;
            }
        }

        protected virtual bool SupportsOfflineUsage
        {
            get
            { 
                // Derived classes return true to keep reloading the filter while the connection is
                // down.
                return false;
            }
        }

#endregion

#region Actions

        public IMvxCommand ResetFilterCommand
        {
            get
            {
                // A new command is built on each get; clearing the omit flag first makes the reset
                // rebuild the sections and rerun FilterRecipes.
                return new MvxAsyncCommand(async ()=>
                {
                    _shouldOmmitFilteringUntilNextFilterChange = false;
                    await ResetFilterInternal();
                });
            }
        }

        public IMvxCommand FilterHeaderClickedCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ExpandFilterView?.Invoke(this, EventArgs.Empty);
                });
            }
        }

        public IMvxCommand FilterItemClickedCommand
        {
            get
            {
                return new MvxAsyncCommand<RecipeFilterItemViewItem>(async filterItem =>
                {
                    _shouldOmmitFilteringUntilNextFilterChange = false;

                    // In a single-selection category, tapping an unselected item first clears
                    // every item in that section, then selects it; tapping the selected one falls
                    // through to the toggle and leaves the section empty. Example: with A
                    // selected, tapping B unselects A and B, removes A from SelectedFilters, then
                    // selects B.
                    if (filterItem.ParentViewItem.SelectionType == SelectionType.Single
                        && !filterItem.IsSelected)
                    {
                        ResetFilterItemViewItems(filterItem.ParentViewItem);
                        filterItem.IsSelected = true;
                    }
                    else
                    {
                        filterItem.IsSelected = !filterItem.IsSelected;
                    }

                    // Runs after the flag flips, since it reads IsSelected to choose add or
                    // remove, and it may flip the flag back when eight are already chosen.
                    UpdateSelectedFiltersAfterChangeInFilterItemSelection(filterItem);

                    // Saving before FilterRecipes makes the stored selection list match the chips
                    // the derived class filters with.
                    await SaveFilterInternal();
                    FilterRecipes(_filter);
                    RaisePropertyChanged(() => IsAnyFilterSelected);
                    RaisePropertyChanged(() => FilterWidgetTitle);
                    // Checked after the cap step, so a ninth pick that was turned back off is not
                    // tracked.
                    if (filterItem.IsSelected)
                    {
                        TrackFilterItemSelection(filterItem.ParentViewItem.Title, filterItem.Title);
                    }
                    // Published after every tap, on top of any messages sent while clearing a
                    // single-selection section.
                    Messenger.Publish(new RecipeFiltersUpdatedMessage(this), NMMessageDeliveryType.Immediately);
                });
            }
        }

#endregion

        public virtual bool ShouldFilterBeVisible
        {
            get
            {
                // Needs both a connection and a visible view; _isViewVisible comes from the base
                // class.
                return IsInternetConnectionAvailable && _isViewVisible;
            }
        }

#region Update

        /// <summary>
        /// Being async void, it hands control back before the load completes; errors are logged
        /// inside UpdateFilterInternal.
        /// </summary>
        protected async void RefreshFilters()
        {
            await UpdateFilterInternal();
        }

        protected override async Task OnInternetAvailabilityChanged(bool isInternetAvailable)
        {
            await base.OnInternetAvailabilityChanged(isInternetAvailable);

            // Announced on every change because the getter depends on the connection; the reload
            // follows only when online or when the subclass supports offline use.
            RaisePropertyChanged(() => ShouldFilterBeVisible);
            if (SupportsOfflineUsage || IsInternetConnectionAvailable)
            {
                await UpdateFilterInternal();
            }
        }

        #endregion

        void SubscribeToUserUpdatedMessages()
        {
            // The messenger's default subscriptions are weak, so the token must stay in this field
            // for the handler to remain registered.
            if (_userUpdatedMessageToken == null)
            {
                _userUpdatedMessageToken = Messenger.SubscribeOnMainThread<UserUpdatedMessage>(HandleUserUpdatedMessage);
            }
        }

        void HandleUserUpdatedMessage(UserUpdatedMessage message)
        {
            // Messages this instance sent itself are ignored; any other one reruns recipe
            // filtering with the unchanged filter.
            if (this == message.Sender)
                return;

            FilterRecipes(_filter);
        }

        async Task UpdateFilterInternal()
        {
            try
            {
                string filterIdentifier = GetFilterIdentifier();
                // The loaded filter replaces _filter even when the omit flag later stops the
                // sections from being rebuilt.
                _filter = await _filterProcessService.GetFilter(filterIdentifier);
                // Chips are recreated from the stored items with no click command and no parent,
                // so they are separate objects from the section items and are matched to them by
                // Title elsewhere.
                SelectedFilters = new MvxObservableCollection<RecipeFilterItemViewItem>(_filter.SelectedFilterItems.Select(x => new RecipeFilterItemViewItem(x, null, null)));
                UpdateViewItemsWithFilter(_filter);
            }
            catch (Exception e)
            {
                // Any failure in the load or the rebuild is logged and swallowed, and _filter may
                // already hold the new value by then.
                Mvx.TaggedError(MvxTraceTag, "An exception occurred while trying to update the filter: " + e.Message);
            }
        }

        async Task SaveFilterInternal()
        {
            try
            {
                // The list is rebuilt from SelectedFilters on every save. When the cap of eight is
                // hit, further picks are unselected, so they are missing from this list too.
                _filter.SelectedFilterItems = SelectedFilters.Select(x => x.ItemReference).ToList();
                // Saves under the identifier taken at construction.
                await _filterProcessService.UpdateFilter(_filter, _filterIdentifier);
            }
            catch (Exception e)
            {
                Mvx.TaggedError(MvxTraceTag, "An exception occurred while trying to save the filter: " + e.Message);
            }
        }

        async Task ResetFilterInternal()
        {
            try
            {
                string filterIdentifier = GetFilterIdentifier();
                // The service returns the reset filter, which becomes the model before the
                // sections are rebuilt from it.
                _filter = await _filterProcessService.ResetFilter(filterIdentifier);

                UpdateViewItemsWithFilter(_filter);

                // Chips are cleared after the rebuild, and the message then announces the empty
                // selection.
                SelectedFilters.Clear();
                Messenger.Publish(new RecipeFiltersUpdatedMessage(this), NMMessageDeliveryType.Immediately);
            }
            catch (Exception e)
            {
                Mvx.TaggedError(MvxTraceTag, "An exception occurred while trying to reset the filter: " + e.Message);
            }
        }

        void UpdateViewItemsWithFilter(RecipeFilter filter)
        {
            // With the flag set, neither the sections nor FilterRecipes run, so the view keeps the
            // items of the previous model.
            if (_shouldOmmitFilteringUntilNextFilterChange)
            {
                return;
            }
            
            // Sections come from _filter, and every item view item gets the one command instance
            // fetched here.
            FilterCategoryViewItems = RecipeFilterViewItemFactory.CreateViewItemsForCategories(_filter.Categories, FilterItemClickedCommand);
            RaisePropertyChanged(() => IsAnyFilterSelected);
            RaisePropertyChanged(() => FilterWidgetTitle);
          
            FilterRecipes(filter);
        }

        #region Filter

        void ResetFilterItemViewItems(RecipeFilterCategoryViewItem focusedCategory)
        {
            // First throws if no section header equals the tapped item's parent.
            var categorySection = FilterCategoryViewItems.Where(x => x.Header == focusedCategory).First();

            foreach (var filterItemViewItem in categorySection.Items)
            {
                filterItemViewItem.IsSelected = false;
                // Chips are found by Title because they can be separate objects from the section
                // items; when none matches, Remove gets null and removes nothing.
                var removeItem = SelectedFilters.Where(x => x.Title == filterItemViewItem.Title).FirstOrDefault();
                SelectedFilters.Remove(removeItem);
                // Sits inside the loop, so a category with four items publishes four messages.
                Messenger.Publish(new RecipeFiltersUpdatedMessage(this), NMMessageDeliveryType.Immediately);
            }
        }

        void UpdateSelectedFiltersAfterChangeInFilterItemSelection(RecipeFilterItemViewItem filterItem)
        {
            if (filterItem.IsSelected)
            {
                // Once eight filters are selected, further picks are marked unselected again and
                // are not added to this list.
                if (SelectedFilters.Count < MaximumNumberOfSelectedFilters)
                {
                    SelectedFilters.Add(filterItem);
                }
                else
                {
                    filterItem.IsSelected = false;
                }
            }
            else
            {
                // Matched by Title for the same reason as in ResetFilterItemViewItems; only the
                // first chip with that title is removed.
                RecipeFilterItemViewItem removeItem = SelectedFilters.Where(x => x.Title == filterItem.Title).FirstOrDefault();
                SelectedFilters.Remove(removeItem);
            }
        }

        #endregion

        #region Tracking

        public void TrackOpenFilter()
        {
            // Starts the tracking call and returns without waiting for it.
            TrackOpenFilterAsync();
        }

        public void TrackFilterItemSelection(string categoryString, string itemString)
        {
            TrackFilterItemSelectionAsync(categoryString, itemString);
        }

        /// <summary>
        /// Sends a fixed open-filter event with three key/value pairs read from resources, passing
        /// the concrete view-model type name as the first argument.
        /// </summary>
        async Task TrackOpenFilterAsync()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>() {
                { NMResources.GetString("TrackingFilterSectionKey"),NMResources.GetString("TrackingFilterSection") },
                { NMResources.GetString("TrackingFilterNameKey"), NMResources.GetString("TrackingFilterName") },
                { NMResources.GetString("TrackingFilterValueKey"), NMResources.GetString("TrackingFilterValue") }
            };

            await _tealiumTrackingService.TrackEventAction(this.GetType().Name, string.Empty, NMResources.GetString("TrackingFilter"), NMResources.GetString("TrackingOpened"), parameters);
        }

        /// <summary>
        /// Unlike the open event, the value entry carries the item title, and the category title
        /// goes in as the event's fourth argument.
        /// </summary>
        async Task TrackFilterItemSelectionAsync(string categoryString, string itemString)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>() {
                { NMResources.GetString("TrackingCategorySelectionSectionKey"), NMResources.GetString("TrackingCategorySelectionSection") },
                { NMResources.GetString("TrackingCategorySelectionNameKey"), NMResources.GetString("TrackingCategorySelectionName") },
                { NMResources.GetString("TrackingCategorySelectionValueKey"), itemString }
            };

            await _tealiumTrackingService.TrackEventAction(this.GetType().Name, string.Empty, NMResources.GetString("TrackingFilter"), categoryString, parameters);
        }
        #endregion
    }
}
