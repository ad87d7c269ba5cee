using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.RecyclerView;
using QuasaDex.Core.Core;

namespace QuasaDex.Core.Droid
{
    /// <summary>
    /// Recycler adapter that flattens sections into adapter positions: each section is one header
    /// row, its item rows, and one footer row. By default there is one section holding every item
    /// of ItemsSource, with empty header and footer views.
    /// </summary>
    public class BindableSectionedMvxRecyclerAdapter : MvxRecyclerAdapter
    {
        /// <summary>
        /// View type drawn as an empty placeholder view instead of an inflated layout.
        /// </summary>
        public const int EmptyView = -23;

        protected virtual int Sections => 1;

        protected virtual int GetRowsInSection(int section) => ItemsSource.Count();

        protected virtual object GetItemForSectionHeader(int section) => null;

        protected virtual object GetItemForSectionFooter(int section) => null;

        protected virtual object GetItemForSectionAndRow(int section, int row) => ItemsSource.ElementAt(row);

        protected virtual int GetItemViewTypeForSectionHeader(int section) => EmptyView;

        protected virtual int GetItemViewTypeForSectionFooter(int section) => EmptyView;

        protected virtual int GetItemViewTypeForSectionAndRow(int section, int row) => ItemTemplateId;

        protected virtual void OnPostBindViewHolderForSectionAndRow(int section, int row, object item, RecyclerView.ViewHolder holder)
        {
        }

        public override int ItemCount
        {
            get
            {
                var count = 0;
                for (var section = 0; section < Sections; section++)
                {
                    count += 2 + GetRowsInSection(section);
                }
                return count;
            }
        }

        /// <summary>
        /// Maps a flat position to its section and row; header and footer give row -1. False, with
        /// section and row -1, for a position outside the adapter.
        /// </summary>
        public bool TryGetSectionAndRowForAdapterPosition(int adapterPosition, out int section, out bool isSectionHeader, out int row, out bool isSectionFooter)
        {
            var sectionStart = 0;
            for (section = 0; section < Sections; section++)
            {
                var rows = GetRowsInSection(section);
                if (adapterPosition >= sectionStart && adapterPosition < sectionStart + rows + 2)
                {
                    var offset = adapterPosition - sectionStart;
                    isSectionHeader = offset == 0;
                    isSectionFooter = offset == rows + 1;
                    row = isSectionHeader || isSectionFooter ? -1 : offset - 1;
                    return true;
                }
                sectionStart += rows + 2;
            }
            section = -1;
            row = -1;
            isSectionHeader = false;
            isSectionFooter = false;
            return false;
        }

        protected int GetAdapterPositionForSectionAndRow(int section, int row)
        {
            var position = 0;
            for (var i = 0; i < section; i++)
            {
                position += 2 + GetRowsInSection(i);
            }
            return position + 1 + row;
        }

        public override object GetItem(int viewPosition)
        {
            if (!TryGetSectionAndRowForAdapterPosition(viewPosition, out var section, out var isHeader, out var row, out var isFooter))
            {
                return null;
            }
            return isHeader ? GetItemForSectionHeader(section)
                : isFooter ? GetItemForSectionFooter(section)
                : GetItemForSectionAndRow(section, row);
        }

        public override int GetItemViewType(int position)
        {
            if (!TryGetSectionAndRowForAdapterPosition(position, out var section, out var isHeader, out var row, out var isFooter))
            {
                return EmptyView;
            }
            return isHeader ? GetItemViewTypeForSectionHeader(section)
                : isFooter ? GetItemViewTypeForSectionFooter(section)
                : GetItemViewTypeForSectionAndRow(section, row);
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            return viewType == EmptyView ? new View(parent.Context) : base.InflateViewForHolder(parent, viewType, bindingContext);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            if (TryGetSectionAndRowForAdapterPosition(position, out var section, out var isHeader, out var row, out var isFooter)
                && !isHeader && !isFooter)
            {
                OnPostBindViewHolderForSectionAndRow(section, row, GetItem(position), holder);
            }
        }
    }

    public class NMBaseRecyclerViewAdapter : BindableSectionedMvxRecyclerAdapter
    {
    }

    /// <summary>
    /// Sectioned adapter whose ItemsSource holds the sections: each gives its header, items and
    /// footer.
    /// </summary>
    public class NMSectionedRecyclerViewAdapter<TSection> : NMBaseRecyclerViewAdapter where TSection : INMSectionViewItem
    {
        INMSectionViewItem Section(int section) => (INMSectionViewItem)ItemsSource.ElementAt(section);

        protected override int Sections => ItemsSource.Count();

        protected override int GetRowsInSection(int section) => Section(section).Items.Count();

        protected override object GetItemForSectionHeader(int section) => Section(section).Header;

        protected override object GetItemForSectionFooter(int section) => Section(section).Footer;

        protected override object GetItemForSectionAndRow(int section, int row) => Section(section).Items.ElementAt(row);
    }

    /// <summary>
    /// Pager adapter with one page per view model request, in the order they are added. The pages
    /// show no title strip, so titles are not kept.
    /// </summary>
    public class NMRequestBasedSupportFragmentPagerAdapter : FragmentPagerAdapter
    {
        readonly List<Fragment> _fragments = new List<Fragment>();

        public NMRequestBasedSupportFragmentPagerAdapter(FragmentManager fragmentManager) : base(fragmentManager)
        {
        }

        public void AddPageForRequest(MvxViewModelRequest request, Fragment fragment, string title)
        {
            _fragments.Add(fragment);
            NotifyDataSetChanged();
        }

        public override int Count => _fragments.Count;

        public override Fragment GetItem(int position) => _fragments[position];
    }

    /// <summary>
    /// Click listener that runs the action with the item it was made for.
    /// </summary>
    public class ActionClickListener<T> : Java.Lang.Object, View.IOnClickListener
    {
        readonly Action<T> _action;
        readonly T _item;

        public ActionClickListener(Action<T> action, T item)
        {
            _action = action;
            _item = item;
        }

        public void OnClick(View v)
        {
            _action(_item);
        }
    }
}
