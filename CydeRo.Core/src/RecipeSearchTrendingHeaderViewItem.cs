/*
 * Header list item whose Title is fixed at construction and cannot change afterwards.
 */
namespace CydeRo.Core {
    public class RecipeSearchTrendingHeaderViewItem : ViewItem {

		/* -- Methods -- */
        public RecipeSearchTrendingHeaderViewItem(string title) {
            Title = title;
        }

		/* -- Properties -- */
		public string Title {
			get;
			private set;
		}
	}
}
