namespace LostEmpire
{
    using System.Collections;
    using System.Collections.Generic;
    
    //A safe array type that gives bounds checking as well as automatic indexing of enum types.
    internal class ConfigArray<Data, Indexer, IndexType> : IEnumerable<Data>, IEnumerator<Data> where Indexer : IIndexer<IndexType>, new()
    {
        /// <summary>
        /// A single shared cursor is used, so only one enumeration can run at a time. Nested
        /// foreach loops over the same array interfere with each other.
        /// </summary>
        private Data[] data;
        private Indexer indexer;
        private int index;

        public ConfigArray(int size)
        {
            indexer = new Indexer();
            index = -1;
            data = new Data[size];
        }

        /// <summary>
        /// Wraps the given array without copying it. Changes through either reference are visible
        /// to both.
        /// </summary>
        public ConfigArray(params Data[] inititalData)
        {
            indexer = new Indexer();
            index = -1;
            data = inititalData;
        }

        /// <summary>
        /// Gets or sets an index in the Array.
        /// </summary>
        /// <param name="index">IndexType index.</param>
        /// <returns>The data at the index in the array.</returns>
        public Data this[IndexType index]
        {
            // The enum is mapped to a position by Indexer. An out-of-range value throws
            // IndexOutOfRangeException from the underlying array.
            get
            { return data[indexer.Index(index)]; }
            set
            { data[indexer.Index(index)] = value; }
        }

        /// <summary>
        /// Gets or sets an index in the Array.
        /// </summary>
        /// <param name="index">int index.</param>
        /// <returns>The data at the index in the array.</returns>
        public Data this[int index]
        {
            get
            { return data[index]; }
            set
            { data[index] = value; }
        }


        public int Length
        {
            get { return data.Length; }
        }

        #region IEnumerable<Data> Members

        /// <summary>
        /// Returns this same object after rewinding it, so starting a new foreach restarts any
        /// foreach already in progress.
        /// </summary>
        public IEnumerator<Data> GetEnumerator()
        {
            index = -1;
            return this;
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Like the generic version, this resets the cursor, so each new non-generic enumeration
        /// starts from the first item.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            index = -1;
            return this;
        }

        #endregion

        #region IEnumerator<Data> Members

        /// <summary>
        /// Reading Current before MoveNext, or after it has returned false, throws.
        /// </summary>
        public Data Current
        {
            get { return data[index]; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region IEnumerator Members

        object IEnumerator.Current
        {
            get { return data[index]; }
        }

        public bool MoveNext()
        {
            index++;
            if (index < data.Length)
                return true;
            else
                return false;
        }

        public void Reset()
        {
            index = -1;
        }

        #endregion
    }
}
