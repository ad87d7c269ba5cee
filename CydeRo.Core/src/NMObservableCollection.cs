using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    /// <summary>
    /// Adds batch operations that suppress per-item notifications and raise a single change event
    /// afterwards.
    /// </summary>
    public class NMObservableCollection<T> : MvxObservableCollection<T>
    {
        /// <summary>
        /// Inserts <see cref="items"/> into this collection starting at the specified <see cref="index"/>. UI is updated after all items are inserted.
        /// </summary>
        /// <param name="index">The index where insertion should start.</param>
        /// <param name="items">The items to insert.</param>
        public void InsertRange(int index, IEnumerable<T> items)
        {
            // Checked before events are suppressed, so a null argument leaves the collection
            // untouched.
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }

            try
            {
                // Per-item events stay off during the loop; the finally block turns them back on
                // and raises one Add event, even if an insert throws.
                SuppressEvents = true;
                int offset = 0;
                foreach (var item in items)
                {
                    // Items go in consecutively from index, keeping their enumeration order.
                    Insert(index + offset, item);
                    offset += 1;
                }
            } 
            finally 
            {
                SuppressEvents = false;
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items.ToList(), index));
            }
        }
      
        /// <summary>
        /// Replaces the existing item as well as continues with inserting <see cref="items"/> into this collection starting at the specified <see cref="firstIndex"/> and replaces old items with the new ones.
        /// The new and old items are displaced with regards to <see cref="index"/> (<see cref="index"/> may have no influence on firstIndex if the last result index is less than firstIndex), the UI lifecycle method "OnCollectionChanged" is triggered
        /// after all items are inserted and old ones are replace
        /// </summary>
        /// <param name="index">The index from where replacement should start.</param>
        /// <param name="items">The items to insert.</param>
        public void DisplaceRange (int index, IEnumerable<T> items, int firstIndex, int oldSize)
        {
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }

            try
            {
                // Replaces a block of oldSize items starting at firstIndex with items: surplus old
                // items are removed, the rest are overwritten, and extra new items are inserted.
                SuppressEvents = true;

                //Insert each item sequentially (possibly overwriting old ones if firstIndex is smaller or equal than last index of the new item set)
                int lastItemIndex = firstIndex + oldSize - 1;
                // Example: firstIndex 0, oldSize 5, three new items: removes indices 4 and 3, then
                // sets 0 to 2.
                while (lastItemIndex > (firstIndex + items.Count() - 1)) 
                {
                    // Removes from the end backwards so the indices still to be removed do not
                    // shift.
                    RemoveAt(lastItemIndex);
                    lastItemIndex -= 1;
                }
                // Example: firstIndex 0, oldSize 2, four items: sets 0 and 1, then inserts at 2
                // and 3.
                foreach (var item in items)
                {
                    if (firstIndex <= lastItemIndex)
                    {
                        SetItem(firstIndex, item);
                        firstIndex += 1;
                    } 
                    else 
                    {
                        Insert(firstIndex, item);
                        firstIndex += 1;
                    }
                }
            } 
            finally 
            {
                SuppressEvents = false;
                // A single Reset event for the whole batch is raised, since items were also
                // replaced or removed.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }
}
