/*
 * Concrete container view item that passes its child list straight to the shared base.
 */
using System.Collections.Generic; 

namespace CydeRo.Core
{
    public class ContainerViewItem<TViewItem>: AbstractContainerViewItem<TViewItem>
        where TViewItem: ViewItem
    {
        public ContainerViewItem(IList<TViewItem> items) : base(items)
        {
        }
    }
}
