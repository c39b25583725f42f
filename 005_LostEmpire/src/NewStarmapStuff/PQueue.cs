using System;
using System.Collections.Generic;

namespace LostEmpire.NewStarmapStuff
{
    /// <summary>
    /// Priority queue kept as a binary heap; Dequeue returns the entry with the highest priority.
    /// </summary>
    public class PQueue<TValue, TPriority>
    {
        private List<PQueueItem<TValue, TPriority>> heap = new List<PQueueItem<TValue, TPriority>>();
        private IComparer<TPriority> comparer = Comparer<TPriority>.Default;

        public int Count
        {
            get { return heap.Count; }
        }

        public void Enqueue(TValue value, TPriority priority)
        {
            heap.Add(new PQueueItem<TValue, TPriority>(value, priority));
            MoveUp(heap.Count - 1);
        }

        public PQueueItem<TValue, TPriority> Dequeue()
        {
            if (heap.Count == 0)
                throw new InvalidOperationException("The queue is empty.");
            PQueueItem<TValue, TPriority> top = heap[0];
            heap[0] = heap[heap.Count - 1];
            heap.RemoveAt(heap.Count - 1);
            int i = 0;
            while (true)
            {
                int largest = i;
                int left = 2 * i + 1;
                int right = left + 1;
                if (left < heap.Count && comparer.Compare(heap[left].Priority, heap[largest].Priority) > 0)
                    largest = left;
                if (right < heap.Count && comparer.Compare(heap[right].Priority, heap[largest].Priority) > 0)
                    largest = right;
                if (largest == i)
                    break;
                Swap(i, largest);
                i = largest;
            }
            return top;
        }

        /// <summary>
        /// Puts newValue with a priority no lower than the old one in the place of the first entry
        /// equal to value and moves it up to keep the heap order; with no such entry nothing changes.
        /// </summary>
        public void Raise(TValue value, TValue newValue, TPriority priority)
        {
            int i = heap.FindIndex(item => Equals(item.Value, value));
            if (i < 0)
                return;
            heap[i] = new PQueueItem<TValue, TPriority>(newValue, priority);
            MoveUp(i);
        }

        /// <summary>
        /// The queued values in heap order, not in priority order.
        /// </summary>
        public IEnumerable<TValue> Values
        {
            get
            {
                foreach (PQueueItem<TValue, TPriority> item in heap)
                    yield return item.Value;
            }
        }

        public PQueue<TValue, TPriority> Clone()
        {
            PQueue<TValue, TPriority> copy = new PQueue<TValue, TPriority>();
            copy.heap.AddRange(heap);
            return copy;
        }

        private void MoveUp(int i)
        {
            while (i > 0)
            {
                int parent = (i - 1) / 2;
                if (comparer.Compare(heap[i].Priority, heap[parent].Priority) <= 0)
                    break;
                Swap(i, parent);
                i = parent;
            }
        }

        private void Swap(int a, int b)
        {
            PQueueItem<TValue, TPriority> tmp = heap[a];
            heap[a] = heap[b];
            heap[b] = tmp;
        }
    }
}
