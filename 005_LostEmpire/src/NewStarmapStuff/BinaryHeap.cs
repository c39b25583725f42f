using System;
using System.Collections;
using System.Collections.Generic;

namespace LostEmpire.NewStarmapStuff
{
    /// <summary>
    /// Priority heap of untyped items for the AI and the influence map; Remove returns the item
    /// with the highest key. Enumerating gives the items in heap order.
    /// </summary>
    public class BinaryHeap : IEnumerable
    {
        private PQueue<object, IComparable> queue = new PQueue<object, IComparable>();

        public int Count
        {
            get { return queue.Count; }
        }

        public void Insert(IComparable key, object item)
        {
            queue.Enqueue(item, key);
        }

        public object Remove()
        {
            return queue.Dequeue().Value;
        }

        /// <summary>
        /// Replaces the queued item equal to item by newItem under a key no lower than its old one.
        /// </summary>
        public void Raise(object item, IComparable key, object newItem)
        {
            queue.Raise(item, newItem, key);
        }

        public bool Contains(object item)
        {
            foreach (object o in queue.Values)
                if (Equals(o, item))
                    return true;
            return false;
        }

        public void CopyTo<T>(T[] array, int index)
        {
            foreach (object o in queue.Values)
                array[index++] = (T)o;
        }

        public BinaryHeap Clone()
        {
            BinaryHeap copy = new BinaryHeap();
            copy.queue = queue.Clone();
            return copy;
        }

        public IEnumerator GetEnumerator()
        {
            return queue.Values.GetEnumerator();
        }
    }
}
