/*
 * A bounded queue backed by a linked list: Add appends at the end, then drops items from the front
 * while an eviction rule holds. The rule is either a fixed capacity or a caller-supplied predicate
 * that sees the queue itself. Members lock one shared object.
 */
using System;
using System.Collections.Generic;

namespace CydeRo.Core
{
    public class NMCircularQueue<T>
    {
        private readonly Func<NMCircularQueue<T>, bool> _shouldRemoveFirstElementEvaluator;
        private readonly object _dataLock = new object();
        private readonly LinkedList<T> _data = new LinkedList<T>();

        public NMCircularQueue(int capacity)
        {
            // With capacity 3, adding a fourth item makes Count 4 > 3, so the oldest item is
            // removed and 3 remain; capacity 0 leaves the queue empty after every Add.
            _shouldRemoveFirstElementEvaluator = queue => queue.Count > capacity;
        }

        /// <summary>
        /// The predicate runs with the lock held, after the append and after each removal; it must
        /// turn false before the list empties, because RemoveFirst on an empty LinkedList throws
        /// InvalidOperationException.
        /// </summary>
        public NMCircularQueue(Func<NMCircularQueue<T>, bool> shouldRemoveFirstElementEvaluator)
        {
            _shouldRemoveFirstElementEvaluator = shouldRemoveFirstElementEvaluator;
        }

        public T First
        {
            get
            {
                lock (_dataLock)
                {
                    // On an empty queue the head node is null, so this throws
                    // NullReferenceException.
                    return _data.First.Value;
                }
            }
        }

        public T Last
        {
            get
            {
                lock (_dataLock)
                {
                    return _data.Last.Value;
                }
            }
        }

        public T this[int i]
        {
            get => GetNodeAt(i).Value;
            set => GetNodeAt(i).Value = value;
        }

        public int Count
        {
            get
            {
                lock (_dataLock)
                {
                    return _data.Count;
                }
            }
        }

        public void Add(T item)
        {
            lock (_dataLock)
            {
                _data.AddLast(item);

                while (_shouldRemoveFirstElementEvaluator(this))
                {
                    _data.RemoveFirst();
                }
            }
        }

        public void Clear()
        {
            lock (_dataLock)
            {
                _data.Clear();
            }
        }

        public IList<T> ToList()
        {
            lock (_dataLock)
            {
                // Returns a copy, so callers can enumerate it after the lock is released.
                return new List<T>(_data);
            }
        }

        /// <summary>
        /// Walks i links from the head, so cost grows with i; an index at or past Count reaches a
        /// null node and throws.
        /// </summary>
        private LinkedListNode<T> GetNodeAt(int i)
        {
            lock (_dataLock)
            {
                LinkedListNode<T> currentNode = _data.First;
                for (var j = 0; j < i; j++)
                {
                    currentNode = currentNode.Next;
                }

                return currentNode;
            }
        }
    }
}
