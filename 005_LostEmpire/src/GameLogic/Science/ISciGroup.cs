/*
 * Indexed group of sciences for one Sci_Areas value; it must itself implement the enumerator
 * members Current, MoveNext, Reset and Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LostEmpire.GameLogic.Science
{
    interface ISciGroup : IEnumerable<IScience>, IEnumerator<IScience>, IDisposable
    {
        IScience this[int index] { get; }
        int Length { get; }
        Sci_Areas ScienceArea { get; }
    }
}
