/*
 * Maps a value of type T to an integer index.
 */
using System;

namespace LostEmpire
{
    interface IIndexer<T>
    {
        int Index(T a);
    }

}
