/*
 * Sectioned adapter for recent searches whose view types are layout resource ids. Every header
 * uses the section header layout. Rows that are RecipeSearchInvisibleSpaceViewItem use the result
 * layout, and all other rows use the row layout.
 */
using Android.Content;

using AndroidX.RecyclerView.Widget;

using CydeRo.Core;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

using QuasaDex.Core.Core;
using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
	public class RecipeSearchRecentSearchAdapter : NMSectionedRecyclerViewAdapter<NMListSectionViewItem<ViewItem, ViewItem>>
	{
		protected override int GetItemViewTypeForSectionHeader(int section)
		{
			return Resource.Layout.CydeRoRecipeSearchSectionHeader;
		}

		protected override int GetItemViewTypeForSectionAndRow(int section, int row)
		{
			var item = GetItemForSectionAndRow(section, row);

			switch (item)
			{
				case RecipeSearchInvisibleSpaceViewItem _:
					return Resource.Layout.CydeRoRecipeSearchResultLayout;
				default:
					return Resource.Layout.CydeRoRecipeSearchSectionRow;
			}
		}
	}
}
