using System;
using System.Collections;
using System.Collections.Generic;
using LostEmpire.GameLogic.Science;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// Helper class for holding and calculating combat equipment in respective combat areas.
    /// </summary>
    /// <remarks>
    /// Generic classes are not fully functional yet in the XBox NET framework. That is the reason for the C generic helper.
    /// </remarks>
    class EquipArea<E, T, C> : IEquipArea, IEnumerable<Equipment>, IEnumerable, IEnumerator<Equipment>, IDisposable, IEnumerator where E : Equipment, new() where T : new() where C:IIndexer<T>,new()     
    {
        /// <summary>
        /// One shared indexer per closed generic type, used to turn a T key into an array position.
        /// </summary>
        private static C calculator = new C();
        /// <summary>
        /// The installed equipment in the respective combat area.
        /// </summary>
        E[] equipment;
        
        private int current = -1;

        /// <summary>
        /// The constructor from a science group sets this to the group length, while the one from
        /// save data uses the saved count length.
        /// </summary>
        public readonly int EndIndex;

        public EquipArea(ISciGroup sciences, HullDesign hullDesign)
        {
            current = -1;
            EndIndex = sciences.Length;

            equipment = new E[sciences.Length];
            for (int i = 0; i < equipment.Length; i++)
            {                
                equipment[i] = new E();
                equipment[i].Initialize(sciences[i], hullDesign);
                equipment[i].EquipCountChanged += new EquipCountChanged(EquipArea_EquipCountChanged);
            }
        }

        /// <summary>
        /// Passes every item's count change up to listeners of the area; this throws if no one has
        /// subscribed.
        /// </summary>
        void EquipArea_EquipCountChanged()
        {
            EquipCountChanged.Invoke();
        }
        
        /// <summary>
        /// Copies each item and subscribes to the copies. EndIndex is left at 0 here.
        /// </summary>
        private EquipArea(E[] equipment)
        {
            this.equipment = new E[equipment.Length];
            for (int i = 0; i < equipment.Length; i++)
            {
                this.equipment[i] = equipment[i].Clone() as E;                
                this.equipment[i].EquipCountChanged += new EquipCountChanged(EquipArea_EquipCountChanged);
            }
        }

        public event EquipCountChanged EquipCountChanged;
        
        /// <summary>
        /// Gets equipment with the specified index.
        /// </summary>
        /// <param name="index">Index.</param>
        public Equipment this[T index]
        {
            get
            {
                return equipment[calculator.Index(index)];
            }
        }

        /// <summary>
        /// Gets equipment with the specified index.
        /// </summary>
        /// <param name="index">Index.</param>
        public Equipment this[int index]
        {
            get
            {
                return equipment[index];
            }
        }

        /// <summary>
        /// Lenght of the EquipmentArea.
        /// </summary>
        /// <remarks>
        /// Is the enum length, not the count of the installed equipment. A class which implements IEquipArea can be enumerated with the ToArray method.
        /// </remarks>
        public int Length
        {
            get
            {
                return EndIndex;
            }
        }

        public IEnumerator<Equipment> GetEnumerator()
        {
            for(int i = 0; i < equipment.Length;i++) {
                yield return equipment[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }



        /// <summary>
        /// The area is its own enumerator with a single shared cursor, so nested or concurrent
        /// loops through this path interfere. GetEnumerator creates a separate iterator.
        /// </summary>
        Equipment IEnumerator<Equipment>.Current
        {
            get { return (Equipment)equipment[current]; }
        }

        void IDisposable.Dispose() { }

        object IEnumerator.Current
        {
            get { return equipment[current]; }
        }

        bool IEnumerator.MoveNext()
        {
            current++;
            if (current < equipment.Length)
                return true;
            return false;
        }

        void IEnumerator.Reset()
        {
            current = -1;
        }

        /// <summary>
        /// Copies counts through the property, so an event fires for each item; the other area must
        /// be no longer than this one.
        /// </summary>
        public void GetInstalledItems(IEquipArea area)
        {
            for (int i = 0; i < area.Length; i++)
            {
                equipment[i].NumberOfItemsInstalled = area[i].NumberOfItemsInstalled;
            }
        }

        /// <summary>
        /// The array is sized by the science group but indexes the saved counts, so the saved
        /// counts must have at least as many entries.
        /// </summary>
        public EquipArea(EquipAreaData data, ISciGroup sciences, HullDesign hullDesign)
        {
            current = -1;
            EndIndex = data.EquipCount.Length;

            equipment = new E[sciences.Length];
            for (int i = 0; i < equipment.Length; i++)
            {
                equipment[i] = new E();
                equipment[i].Initialize(sciences[i], hullDesign);
                equipment[i].EquipCountChanged += new EquipCountChanged(EquipArea_EquipCountChanged);
                equipment[i].SetItemsIntalledIgnoreEvent( data.EquipCount[i]);
            }
        }

        /// <summary>
        /// Restores counts without raising events, so listeners are not notified of the loaded
        /// values.
        /// </summary>
        public void Restore(EquipAreaData data)
        {
            for (int i = 0; i < equipment.Length; i++)
            {                
                equipment[i].SetItemsIntalledIgnoreEvent(data.EquipCount[i]);
            }
        }

        public EquipAreaData StoreEquipArea()
        {
            EquipAreaData data = new EquipAreaData();
            data.EquipCount = new int[equipment.Length];
            for (int i = 0; i < equipment.Length; i++)
            {
                data.EquipCount[i] = equipment[i].NumberOfItemsInstalled;
            }
            return data;
        }
    }
}
