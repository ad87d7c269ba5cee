/*
 * Holds a child view item list passed in at construction. The same list object is stored, so
 * ItemCount follows later changes made to it.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
    public abstract class AbstractContainerViewItem<TViewItem> : ViewItem
        where TViewItem : ViewItem
    {
        protected AbstractContainerViewItem(IList<TViewItem> items)
        {
            Items = items;
        }
        
        public IList<TViewItem> Items { get; private set; }
        
        public int ItemCount
        {
            get { return Items.Count; }
        }
    }
}
