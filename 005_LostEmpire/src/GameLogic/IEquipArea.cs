/*
 * Indexed equipment collection that raises EquipCountChanged and must itself implement the
 * enumerator members Current, MoveNext, Reset and Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LostEmpire.GameLogic
{
    interface IEquipArea : IEnumerable<Equipment>, IEnumerator<Equipment>, IDisposable
    {
        event EquipCountChanged EquipCountChanged;
        Equipment this[int index] { get;}        
        int Length { get;}
    }
}
