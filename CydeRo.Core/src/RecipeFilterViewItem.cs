/*
 * Wraps the filter model for binding: a category view item exposes its category, an item view item
 * exposes its item and writes selection straight into it, and the factory builds one list section
 * per category, with the item view items under their category header. A change to an item's
 * IsSelected raises the item's color properties and, through the parent, the category's
 * HasSelectedItems, so a section header updates when any of its items toggles.
 */
using MvvmCross.Core.ViewModels;
using System.Collections.Generic;
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeFilterCategoryViewItem : ViewItem
    {
        private readonly RecipeFilterCategory _category;

        public RecipeFilterCategoryViewItem(RecipeFilterCategory category)
        {
            // Holds the category instance, and every property reads through it, so they follow
            // changes to the model.
            this._category = category;
        }

        public RecipeFilterCategoryGroup CategoryGroup
        {
            get
            {
                return _category.CategoryGroup;
            }
        }

        public SelectionType SelectionType
        {
            get
            {
                return _category.SelectionType;
            }
        }

        public string Title
        {
            get
            {
                return _category.Title;
            }
        }

        public bool HasSelectedItems
        {
            get
            {
                return _category.HasSelectedItems;
            }
        }

        /// <summary>
        /// Lets child item view items announce a change here, since HasSelectedItems has no setter
        /// of its own.
        /// </summary>
        public void RaisePropertyChangedForHasSelectedItems()
        {
            RaisePropertyChanged(() => HasSelectedItems);
        }
    }

    public class RecipeFilterItemViewItem : ViewItem
    {
        private readonly RecipeFilterItem _item;
        private RecipeFilterCategoryViewItem _parentViewItem;

        public RecipeFilterItemViewItem(RecipeFilterItem item, IMvxCommand itemClickedCommand, RecipeFilterCategoryViewItem parentViewItem)
        {
            this._item = item;
            // The parent can be null; FilterViewModel creates its chips that way.
            this._parentViewItem = parentViewItem;
            ViewItemClickedCommand = itemClickedCommand;
        }

        public RecipeFilterItem ItemReference
        {
            get
            {
                return _item;
            }
        }

        public bool IsCookingTimeView
        {
            get
            {
                return _item.FilterType == RecipeFilterItemFilterType.CookingTime; 
            }
        }

        public string Title
        {
            get
            {
                return _item.Title;
            }
        }

        public ImageResource Image
        {
            get
            {
                return _item.Image;
            }
        }

        public string SelectedColorKey
        {
            get
            {
                return _item.SelectedColorKey;
            }
        }

        public bool IsLastItem { get; set; }

        public string AndroidBackgroundTintColor
        {
            get
            {
                // Unselected items get an empty tint, and selected ones use their own color key.
                if (IsSelected == false)
                    return "";
                
                return SelectedColorKey;
            }
        }

        public string TitleColor
        {
            get
            {
                // Unselected titles fall back to the fixed key black_3.
                if (IsSelected == false)
                    return "black_3";

                return SelectedColorKey;
            }
        }

        public string TimeUpToTitle => NMResources.GetString("FilterTimeUpto");
        public string TimeUnitTitle => NMResources.GetString("FilterTimeMinutes");

        public bool IsSelected
        {
            get
            {
                return _item.IsSelected;
            }
            set
            {
                // Writes through to the model item, so RecipeFilter.IsAnyFilterSelected and the
                // category's HasSelectedItems change at once; the dependent color properties are
                // raised afterwards.
                _item.IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
                RaisePropertyChanged(() => AndroidBackgroundTintColor);
                RaisePropertyChanged(() => TitleColor);
                // Notifies the section header, because its HasSelectedItems reads every item of
                // the category.
                _parentViewItem.RaisePropertyChangedForHasSelectedItems();
            }
        }

        public RecipeFilterCategoryViewItem ParentViewItem
        {
            get
            {
                return _parentViewItem;
            }
            private set
            {
                _parentViewItem = value;
                RaisePropertyChanged(() => ParentViewItem);
            }
        }
    }

    public static class RecipeFilterViewItemFactory
    {
        public static IList<NMListSectionViewItem<RecipeFilterItemViewItem, RecipeFilterCategoryViewItem>> CreateViewItemsForCategories(IList<RecipeFilterCategory> categories, IMvxCommand itemClickedCommand)
        {
            var categoryViewItems = new List<NMListSectionViewItem<RecipeFilterItemViewItem, RecipeFilterCategoryViewItem>>();

            // Categories and items keep their order; each item gets the same click command and its
            // own category's view item as parent, which is the header that
            // ResetFilterItemViewItems looks up.
            foreach (RecipeFilterCategory category in categories)
            {
                RecipeFilterCategoryViewItem categoryViewItem = new RecipeFilterCategoryViewItem(category);
                var filterItemViewItems = new List<RecipeFilterItemViewItem>();

                foreach (RecipeFilterItem filterItem in category.FilterItems)
                {
                    var viewItem = new RecipeFilterItemViewItem(filterItem, itemClickedCommand, categoryViewItem);
                    filterItemViewItems.Add(viewItem);
                }

                categoryViewItems.Add(new NMListSectionViewItem<RecipeFilterItemViewItem, RecipeFilterCategoryViewItem>()
                                      {
                                          Header = categoryViewItem,
                                          Items = filterItemViewItems
                                      }
                );
            }

            return categoryViewItems;
        }
    }
}
