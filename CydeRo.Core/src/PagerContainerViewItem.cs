/*
 * Concrete container view item that passes its child list to the shared base and adds nothing.
 */
namespace CydeRo.Core
{
    using System.Collections.Generic;

    public class PagerContainerViewItem<TViewItem> : AbstractContainerViewItem<TViewItem>
        where TViewItem : ViewItem
    {
        public PagerContainerViewItem(IList<TViewItem> items) : base(items)
        {
        }
    }
}
