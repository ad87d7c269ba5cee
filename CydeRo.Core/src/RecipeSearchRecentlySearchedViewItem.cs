using MvvmCross.Core.ViewModels;

namespace CydeRo.Core {
    /// <summary>
    /// This class defines the details of a recently searched view item.
    /// </summary>
    public class RecipeSearchRecentlySearchedViewItem : ViewItem {

        /// <summary>
        /// A single recently searched term shown as a row.
        /// </summary>
        public RecipeSearchRecentlySearchedViewItem(string title) {
            Title = title;
        }

        public string Title { get; private set; }
    }
}
