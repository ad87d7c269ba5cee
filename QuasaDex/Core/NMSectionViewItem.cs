using System.Collections;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;

namespace QuasaDex.Core.Core
{
    /// <summary>
    /// The untyped view of a section, for the lists that show sections.
    /// </summary>
    public interface INMSectionViewItem
    {
        object Header { get; }

        IEnumerable Items { get; }

        object Footer { get; }
    }

    /// <summary>
    /// One section of a list: an optional header, the items (none at first) and an optional
    /// footer.
    /// </summary>
    public class NMSectionViewItem<TItem, THeader> : MvxNotifyPropertyChanged, INMSectionViewItem
    {
        private THeader _header;
        private IList<TItem> _items = new List<TItem>();
        private object _footer;

        public THeader Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        public IList<TItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public object Footer
        {
            get => _footer;
            set => SetProperty(ref _footer, value);
        }

        object INMSectionViewItem.Header => Header;

        IEnumerable INMSectionViewItem.Items => Items;
    }

    public class NMListSectionViewItem<TItem, THeader> : NMSectionViewItem<TItem, THeader>
    {
    }

    /// <summary>
    /// A section without a header.
    /// </summary>
    public class NMListSectionViewItem<TItem> : NMListSectionViewItem<TItem, object>
    {
    }
}
