/*
 * Pairs a value with its priority as one queue item; both are fixed by the constructor and exposed
 * read-only.
 */
using System;

namespace LostEmpire.NewStarmapStuff
{
    [Serializable]
    public struct PQueueItem<TValue, TPriority>
    {
        private TValue value;
        private TPriority priority;

        public PQueueItem(TValue val, TPriority pri)
        {
            value = val;
            priority = pri;
        }

        public TValue Value
        {
            get { return value; }
        }

        public TPriority Priority
        {
            get { return priority; }
        }

    }
}
