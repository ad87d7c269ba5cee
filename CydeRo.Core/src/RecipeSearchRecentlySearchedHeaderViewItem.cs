/*
 * List item holding a header title that is set once in the constructor.
 */
namespace CydeRo.Core {
    public class RecipeSearchRecentlySearchedHeaderViewItem : ViewItem {

		/* -- Methods -- */
        public RecipeSearchRecentlySearchedHeaderViewItem(string title) {
            Title = title;
        }

		/* -- Properties -- */
		public string Title {
			get;
			private set;
		}
	}
}
