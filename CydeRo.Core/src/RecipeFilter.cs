/*
 * Holds the filter model: a filter owns categories, each category owns items, and each item
 * carries its own IsSelected flag that the view items write to directly. The filter also keeps a
 * separate SelectedFilterItems list that the view model overwrites on save, so the list and the
 * flags are two records of the selection. Titles are resource keys that are resolved on every
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeFilter
    {
        public RecipeFilter()
        {
            Categories = new List<RecipeFilterCategory>();
        }

        public RecipeFilter(IList<RecipeFilterCategory> categories)
        {
            Categories = categories;
        }

        /// <summary>
        /// Set only through a constructor; the parameterless one starts with an empty list, so
        /// IsAnyFilterSelected is then false.
        /// </summary>
        public IList<RecipeFilterCategory> Categories { get; private set; }

        IList<RecipeFilterItem> _selectedFilterItems = new List<RecipeFilterItem>();
        public IList<RecipeFilterItem> SelectedFilterItems
        {
            get
            {
                return _selectedFilterItems;
            }
            set
            {
                // Replaced wholesale rather than merged, and the list given is kept as the same
                // instance.
                _selectedFilterItems = value;
            }
        }

        /// <summary>
        /// This is computed from the items' IsSelected flags, not from SelectedFilterItems.
        /// </summary>
        public bool IsAnyFilterSelected
        {
            get
            {
                // True as soon as one category has one selected item; with no categories it is
                // false.
                return Categories.Any(c => c.HasSelectedItems);
            }
        }
    }

    public class RecipeFilterCategory
    {
        public RecipeFilterCategory()
        {

        }

        public RecipeFilterCategory(RecipeFilterCategoryGroup categoryGroup, string titleStringKey, IList<RecipeFilterItem> filterItems, SelectionType selectionType)
        {
            CategoryGroup = categoryGroup;
            _titleStringKey = titleStringKey;
            FilterItems = filterItems;
            SelectionType = selectionType;
        }

        public RecipeFilterCategoryGroup CategoryGroup { get; private set; }

        string _titleStringKey;
        public string Title
        {
            get
            {
                // Looked up on every get, so the text follows the current resources.
                return NMResources.GetString(_titleStringKey);
            }
        }

        public IList<RecipeFilterItem> FilterItems { get; private set; }

        public bool HasSelectedItems
        {
            get
            {
                return FilterItems.Any(i => i.IsSelected);
            }
        }

        public SelectionType SelectionType { get; private set; }
    }

    public class RecipeFilterItem
    {
        public RecipeFilterItem()
        {}

        public RecipeFilterItem(RecipeFilterItemFilterType filterType, object filterContext, string titleStringKey, ImageResource image, string selectedColorKey, bool isSelected = false)
        {
            FilterType = filterType;
            FilterContext = filterContext;
            _titleStringKey = titleStringKey;
            Image = image;
            SelectedColorKey = selectedColorKey;
            // isSelected defaults to false, so items start unselected unless the caller passes
            // true.
            IsSelected = isSelected;
        }

        public RecipeFilterItemFilterType FilterType { get; set; }
        /// <summary>
        /// Stored as object; nothing shown here reads it.
        /// </summary>
        public object FilterContext { get; set; }

        string _titleStringKey;
        public string Title
        {
            get
            {
                return NMResources.GetString(_titleStringKey);
            }
        }

        public ImageResource Image { get; private set; }
        public string SelectedColorKey { get; private set; }

        public bool IsSelected { get; set; }
    }
}
