using MvvmCross.Core.ViewModels;

namespace CydeRo.Core {
    /// <summary>
    /// This class defines the details of the most trendings view item.
    /// </summary>
    public class RecipeSearchTrendingViewItem : ViewItem {

		/// <summary>
		/// The title is copied once from the category's default translation and is not updated
		/// later.
		/// </summary>
		public RecipeSearchTrendingViewItem(RecipeSearchCategory recipeSearchCategory) {
			RecipeSearchCategory = recipeSearchCategory;
			Title = recipeSearchCategory.Name.DefaultTranslation;
		}

		/* -- Properties -- */
		public RecipeSearchCategory RecipeSearchCategory {
			get;
			private set;
		}

		public string Title {
			get;
			private set;
		}
	}
}
