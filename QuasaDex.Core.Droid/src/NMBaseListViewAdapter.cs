/*
 * Maps a list of sections onto the flat positions an Android list view expects, where each section
 * takes one header position followed by its rows. TryGetSectionAndRowForAdapterPosition is the one
 * mapping used by GetItemViewType, GetView and GetRawItem, and Count adds up the same per-section
 * sizes. Subclasses override the hooks for sections, row counts, items, view types and layouts. By
 * default there is one section whose header maps to an empty placeholder view and whose rows are
 * ItemsSource in order.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Droid.Views;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Droid.Views;
using Android.Runtime;
using MvvmCross.Platform.Converters;

namespace QuasaDex.Core.Droid
{
    public class NMBaseListViewAdapter
        : MvxAdapter
    {
        public const int EmptyViewViewType = 0;
        public const int ItemTemplateViewType = 1;

        /// <summary>
        /// Sentinel layout id: when an item's view type maps to it, GetView returns a bare View
        /// instead of inflating a template.
        /// </summary>
        public const int EmptyViewResourceId = -23;

        public NMBaseListViewAdapter(Context context)
            : base(context)
        {
        }

        #region Sections

        protected virtual int Sections
        {
            get
            {
                // One section by default, whose header still takes position 0, so the first item
                // of ItemsSource sits at position 1.
                return 1;
            }
        }

        protected virtual int GetRowsInSection(int section)
        {
            // Needs ItemsSource to be set, since LINQ Count throws on null. It is recomputed on
            // every call, and Count and the position mapping call it once per section.
            return ItemsSource.Count();
        }

        #endregion

        #region View type

        /// <summary>
        /// The number of different view types in the adapter.
        /// </summary>
        public override int ViewTypeCount
        {
            get
            {
                return 2;       // SectionHeader + DefaultRow
            }
        }

        protected virtual int GetItemViewTypeForSectionHeader(int section)
        {
            return EmptyViewViewType;
        }

        protected virtual int GetItemViewTypeForSectionAndRow(int section, int row)
        {
            return ItemTemplateViewType;
        }

        protected virtual int GetLayoutResourceIdForItemViewType(int viewType)
        {
            if (viewType == EmptyViewViewType)
            {
                return EmptyViewResourceId;
            }
            else
            {
                return ItemTemplateId;
            }
        }

        #endregion

        #region Item

        protected virtual object GetItemForSectionHeader(int section)
        {
            return null;
        }

        protected virtual object GetItemForSectionAndRow(int section, int row)
        {
            // The section is ignored here, so overriding Sections alone makes every section show
            // the same leading ItemsSource items.
            return ItemsSource.ElementAt(row);
        }

        #endregion

        #region PostBindView

        protected virtual void OnPostBindViewForSectionHeader(int section, object item, View view)
        {
        }

        protected virtual void OnPostBindViewForSectionAndRow(int section, int row, object item, View view)
        {
        }

        #endregion

        #region Overrides

        public override int GetItemViewType(int position)
        {
            int section = 0;
            bool isHeader = false;
            int row = 0;
            if (TryGetSectionAndRowForAdapterPosition(position, out section, out isHeader, out row))
            {
                if (isHeader)
                {
                    return GetItemViewTypeForSectionHeader(section);
                }
                else
                {
                    return GetItemViewTypeForSectionAndRow(section, row);
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// The templateId argument is not used; the layout comes from the item's view type instead,
        /// and a position past the end yields null.
        /// </summary>
        protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            int section = 0;
            bool isHeader = false;
            int row = 0;
            if (TryGetSectionAndRowForAdapterPosition(position, out section, out isHeader, out row))
            {
                object item;
                int itemViewType;
                if (isHeader)
                {
                    item = GetItemForSectionHeader(section);
                    itemViewType = GetItemViewTypeForSectionHeader(section);
                }
                else
                {
                    item = GetItemForSectionAndRow(section, row);
                    itemViewType = GetItemViewTypeForSectionAndRow(section, row);
                }

                int resultTemplateId = GetLayoutResourceIdForItemViewType(itemViewType);
                if (resultTemplateId == EmptyViewResourceId)
                {
                    return new View(parent.Context);
                }
                else
                {
                    // Binds the item to a view built from resultTemplateId, passing convertView to
                    // the base adapter, then lets subclasses adjust the result.
                    var view = GetBindableView(convertView, item, resultTemplateId);
                    if (isHeader)
                    {
                        OnPostBindViewForSectionHeader(section, item, view);
                    }
                    else
                    {
                        OnPostBindViewForSectionAndRow(section, row, item, view);
                    }

                    return view;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks the sections in order, each spanning 1 + rows positions. Example with two sections
        /// of 3 and 2 rows: position 0 is the section 0 header, position 2 is section 0 row 1,
        /// position 4 is the section 1 header (rowStart 4), position 6 is section 1 row 1, and
        /// position 7 returns false.
        /// </summary>
        public bool TryGetSectionAndRowForAdapterPosition(int adapterPosition, out int section, out bool isHeader, out int row)
        {
            isHeader = false;

            int rowStart = 0;
            for (int i = 0; i < Sections; i++)
            {
                int rowCount = 1 + GetRowsInSection(i);

                if (rowStart <= adapterPosition && adapterPosition < rowStart + rowCount)
                {
                    section = i;
                    row = adapterPosition - rowStart;

                    if (row == 0)
                    {
                        isHeader = true;
                        // Header positions report row -1, and row positions are shifted down by
                        // one to skip the header.
                        row = -1;
                    }
                    else
                    {
                        isHeader = false;
                        row = row - 1;
                    }

                    return true;
                }

                rowStart += rowCount;
            }

            // Positions outside every section, including negative ones or any position when there
            // are no sections, give -1 for both outputs.
            section = -1;
            row = -1;
            return false;
        }

        public override int GetPosition(object item)
        {
            // NMBaseListViewAdapter cannot determine the position based on an item. The position (rawSectionAndRow)
            // must be known when calling GetItem at creation time.
            return -1;
        }

        /// <summary>
        /// Returns the header item (null by default) for header positions, and null for positions
        /// outside every section.
        /// </summary>
        public override object GetRawItem(int position)
        {
            int section;
            bool isHeader;
            int row;
            if (TryGetSectionAndRowForAdapterPosition(position, out section, out isHeader, out row))
            {
                if (isHeader)
                {
                    return GetItemForSectionHeader(section);
                }
                else
                {
                    return GetItemForSectionAndRow(section, row);
                }
            }

            return null;
        }

        public override int Count
        {
            get
            {
                // With the sizes from the mapping example, 4 + 3 gives 7; an empty ItemsSource in
                // the default single section still counts 1 for its header.
                int result = 0;
                for (int i = 0; i < Sections; i++)
                {
                    result += 1 + GetRowsInSection(i);
                }

                return result;
            }
        }

        #endregion
    }
}
