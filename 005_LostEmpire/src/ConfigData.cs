/*
 * Stores a fixed-size two-dimensional table whose cells can be reached either by raw integer
 * positions or by typed row and column keys, which a separate indexer object for each dimension
 * turns into positions.
 */
using System;

namespace LostEmpire
{
    interface IIndexer<T>
    {
        /// <summary>
        /// Maps a key to the zero-based array position used for its dimension.
        /// </summary>
        int Index(T value);
    }

    /// <summary>
    /// The table creates one row indexer and one column indexer in the constructor and consults
    /// both on every keyed access.
    /// </summary>
    class ConfigDoubleArray<Data,IndexerRow,IndexerCollum, IndexTypeRow, IndexTypeCollum> 
        where Data :new()
        where IndexerRow : IIndexer<IndexTypeRow>, new()
        where IndexerCollum: IIndexer<IndexTypeCollum>, new()
        where IndexTypeRow : new()
        where IndexTypeCollum : new()
    {
        private Data[,] data;
        private IndexerRow indexerRow;
        private IndexerCollum indexerCollum;

        public ConfigDoubleArray(int rows, int collums)
        {
            indexerRow = (IndexerRow)Activator.CreateInstance(typeof(IndexerRow));
            indexerCollum = (IndexerCollum)Activator.CreateInstance(typeof(IndexerCollum));
            data = new Data[rows, collums];
        }



        public Data this[IndexTypeRow row, IndexTypeCollum collum]
        {
            get
            {
                // Each key goes through its own indexer, so a key that maps outside the size given
                // at construction throws IndexOutOfRangeException.
                return data[indexerRow.Index(row), indexerCollum.Index(collum)];
            }

            set
            {
                data[indexerRow.Index(row), indexerCollum.Index(collum)] = value;
            }
        }

        /// <summary>
        /// Bypasses both indexers and addresses the array directly.
        /// </summary>
        public Data this[int row, int collum]
        {
            get
            {
                return data[row, collum];
            }

            set
            {
                data[row, collum] = value;
            }
        }

        public int Length
        {
            // Counts all cells, rows times columns, so a 3 by 4 table gives 12.
            get { return data.Length; }
        }
    }        
}
