/*
 * Wraps a RecipeSearchCategory for binding: read-only pass-through properties expose its id, name
 * and icon, and a selection flag raises change notifications. The class holds no selection logic;
 * whoever builds the item assigns SelectCommand.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class RecipeSearchCategoryViewItem : MvxNotifyPropertyChanged
    {
        private readonly RecipeSearchCategory _recipeSearchCategory;
        private bool _isSelected;

        public RecipeSearchCategoryViewItem(RecipeSearchCategory recipeSearchCategory)
        {
            _recipeSearchCategory = recipeSearchCategory;
        }

        public RecipeSearchCategory Category { get { return _recipeSearchCategory; } }

        public int Oid { get { return _recipeSearchCategory.Oid; } }

        public MultilingualString Name { get { return _recipeSearchCategory.Name; } }

        public ImageResource ImageResource { get { return _recipeSearchCategory.Icon; } }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Notifies even when the value is unchanged.
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public IMvxCommand SelectCommand { get; set; }
    }
}
