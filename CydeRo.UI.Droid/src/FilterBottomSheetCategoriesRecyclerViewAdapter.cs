/*
 * Sectioned grid adapter for the filter bottom sheet's categories. Each time the items source
 * changes, it builds a list of span sizes with one entry for every adapter position. It then gives
 * the RecyclerView's GridLayoutManager a SpanLookUp that reads from that list. While binding, it
 * gives each filter item's icon a click listener that runs the item's own command.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using CydeRo.Core;

using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

using QuasaDex.Core.Core;
using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
	public class FilterBottomSheetCategoriesRecyclerViewAdapter : NMSectionedRecyclerViewAdapter<
		NMListSectionViewItem<RecipeFilterItemViewItem, RecipeFilterCategoryViewItem>>
	{
		/// <summary>
		/// View type returned for rows that are not RecipeFilterItemViewItem, so they get no
		/// layout.
		/// </summary>
		private const int NoTemplateFoundViewType = -23;

		private Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

		/// <summary>
		/// Span size for each adapter position, in order: a full-width entry for the section
		/// header, one entry per item, and one entry that fills out the last row. SpanLookUp reads
		/// this list by position, so its order must match the positions the base adapter produces.
		/// </summary>
		private readonly IList<int> _spanCountList = new List<int>();

		private readonly RecyclerView _recyclerView;
		
		public FilterBottomSheetCategoriesRecyclerViewAdapter(RecyclerView recyclerView)
		{
			_recyclerView = recyclerView;
		}

		/// <summary>
		/// The span list must be rebuilt before the lookup is installed, because the lookup reads
		/// it.
		/// </summary>
		protected override void SetItemsSource(IEnumerable value)
		{
			base.SetItemsSource(value);
			UpdateSpanCountList(value);
			UpdateLayoutManager();
		}

		private void UpdateSpanCountList(IEnumerable value)
		{
			_spanCountList.Clear();
			if (value == null)
			{
				return;
			}
			foreach (var section in value)
			{
				if (section is NMSectionViewItem<RecipeFilterItemViewItem, RecipeFilterCategoryViewItem> sectionViewItem)
				{
					_spanCountList.Add(FilterBottomSheetConstants.MaxNumberColumns);

					var columns = GetColumnsByRecipeFilterCategoryGroup(sectionViewItem.Header);
                    
					// This is the number of items that fit in one row. For example, if
					// MaxNumberColumns were 6 and columns 2, three items would fit per row.
					var spanCountPerItem = FilterBottomSheetConstants.MaxNumberColumns / columns;
                    
					var modOfItemCountCategoriesBySpanCount = sectionViewItem.Items.Count() % spanCountPerItem;
					// Continuing that example, 7 items leave a remainder of 1, so the trailing
					// entry spans (3 − 1) × 2 = 4 columns and completes the row. If the remainder
					// is 0, the trailing entry takes a full row.
					var spanCountRemaining =
						modOfItemCountCategoriesBySpanCount > 0 && modOfItemCountCategoriesBySpanCount < spanCountPerItem
							? (spanCountPerItem - modOfItemCountCategoriesBySpanCount) * columns
							: FilterBottomSheetConstants.MaxNumberColumns;
					
					foreach (var unused in sectionViewItem.Items)
					{
						_spanCountList.Add(columns);
					}
					
					_spanCountList.Add(spanCountRemaining);
				}
			}
		}
		
		/// <summary>
		/// This only has an effect when the RecyclerView already has a GridLayoutManager. The
		/// lookup holds this same list instance, so later rebuilds are visible to it.
		/// </summary>
		private void UpdateLayoutManager()
		{
			(_recyclerView.GetLayoutManager() as GridLayoutManager)?.SetSpanSizeLookup(new SpanLookUp(_spanCountList));
		}

		protected override int GetItemViewTypeForSectionHeader(int section)
		{
			return Resource.Layout.CydeRoBasicSectionHeader;
		}

		protected override int GetItemViewTypeForSectionAndRow(int section, int row)
		{
			var item = GetItemForSectionAndRow(section, row) as RecipeFilterItemViewItem;

			if (item != null)
			{
				if (item.IsCookingTimeView)
				{
					return Resource.Layout.CydeRoCookingTimeFilterViewItem;
				}

				return Resource.Layout.CydeRoRecipeFilterViewItem;
			}
			// Because the layout resource id serves as the view type, any row of a different type
			// gets this marker value instead.
			return NoTemplateFoundViewType;
		}
		
		protected override void OnPostBindViewHolderForSectionAndRow(int section, int row, object item, RecyclerView.ViewHolder holder)
		{
			if (item is RecipeFilterItemViewItem viewItem)
			{
				View filterItemIcon;
				if (viewItem.IsCookingTimeView)
				{
					filterItemIcon = holder.ItemView.FindViewById(Resource.Id.cookingTimeFilterView);
				}
				else
				{
					filterItemIcon = holder.ItemView.FindViewById<ImageView>(Resource.Id.ivFilterIcon);
				}

				// Only the icon view responds to clicks, not the whole row. Each bind sets a new
				// listener, which replaces the one left over from a recycled view.
				filterItemIcon.SetOnClickListener(new FilterItemClickListener(viewItem));
			}
		}

		private static int GetColumnsByRecipeFilterCategoryGroup(RecipeFilterCategoryViewItem header)
		{
			// The CookingTime group uses OtherColumns per item. Every other group uses
			// MinNumberColumns.
			return header.CategoryGroup == RecipeFilterCategoryGroup.CookingTime ? FilterBottomSheetConstants.OtherColumns : FilterBottomSheetConstants.MinNumberColumns;
		}

		internal class SpanLookUp : GridLayoutManager.SpanSizeLookup
		{
			private readonly IList<int> _spanCountList;
			public SpanLookUp(IList<int> spanCountList)
			{
				_spanCountList = spanCountList;
			}
			public override int GetSpanSize(int position)
			{
				return _spanCountList[position];
			}
		}

		internal class FilterItemClickListener : Java.Lang.Object, View.IOnClickListener
		{
			private readonly RecipeFilterItemViewItem _viewItem;

			public FilterItemClickListener(RecipeFilterItemViewItem viewItem)
			{
				_viewItem = viewItem;
			}

			public void OnClick(View v)
			{
				_viewItem.ViewItemClickedCommand.Execute(_viewItem);
			}
		}
	}
}
