/*
 * Concrete container view item deriving from ContainerViewItem that passes its child list through
 * unchanged.
 */
namespace CydeRo.Core
{
    using System.Collections.Generic;

    public class RecipeLargeContainerViewItem<TViewItem> : ContainerViewItem<TViewItem>
        where TViewItem : ViewItem
    {
        public RecipeLargeContainerViewItem(IList<TViewItem> items) : base(items)
        {
        }
    }
}
