/*
 * Bindable row for the search overlay. The constructor used decides whether it is a recently
 * searched text or a trending category.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core {
    public class SearchOverlayListRecordViewItem : MvxNotifyPropertyChanged {

        public enum RecordType {
            LastSearched,
            Trend
        }

        /// <summary>
        /// Set only by the constructors, so Category is null for LastSearched rows.
        /// </summary>
        public readonly RecipeSearchCategory Category;
        public readonly RecordType Type;

        private string _CategoryName;
        public string CategoryName {
            get {
                return _CategoryName;
            }
            set {
                // SetProperty raises PropertyChanged so bound views update.
                SetProperty(ref _CategoryName, value);
            }
        }

        private string _SearchText;
        public string SearchText {
            get { 
                return _SearchText; 
            }
            set {
                SetProperty(ref _SearchText, value);
            }
        }

        public SearchOverlayListRecordViewItem(string searchText) {
            Type = RecordType.LastSearched;
            SearchText = searchText;
        }

        /// <summary>
        /// Trend rows take their name from the category's default translation and leave SearchText
        /// null.
        /// </summary>
        public SearchOverlayListRecordViewItem(RecipeSearchCategory category) {
            Type = RecordType.Trend;
            Category = category;
            CategoryName = category.Name.DefaultTranslation;
        }
    }
}
