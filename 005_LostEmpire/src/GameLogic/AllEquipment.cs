/*
 * Groups nine equipment areas into one list that can be indexed by Sci_Areas and enumerated. The
 * object serves as its own enumerator. Each GetEnumerator call resets a single shared cursor and
 * returns the same instance. Only one enumeration can therefore be in progress at a time; starting
 * another restarts the cursor for both.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LostEmpire.GameLogic
{
    class AllEquipment : IEnumerable<IEquipArea>, IEnumerator<IEquipArea>
    {
        List<IEquipArea> allEquipment = new List<IEquipArea>(7);
        /// <summary>
        /// Shared cursor for enumeration; -1 means before the first area.
        /// </summary>
        int index = -1;

        public AllEquipment(EquipArea<EquipmentGeneric, Sci_HullEquipment, Science.HullEquipIndexer> hullEquipment, EquipArea<EquipmentEngine, Sci_Engines, Science.EngineIndexer> engines,
            EquipArea<EquipmentShield, Sci_Shields, Science.ShieldsIndexer> shields, EquipArea<EquipmentWeapon, Sci_EnergyWeapons, Science.EnergyWeaponsIndexer> energyWeapons,
            EquipArea<EquipmentWeapon, Sci_PlasmaWeapons, Science.PlasmaWeaponsIndexer> plasmaWeapons, EquipArea<EquipmentWeapon, Sci_AntimatterWeapons, Science.AntimatterWeaponsIndexer> antimatterWeapons,
            EquipArea<EquipmentWeapon, Sci_MissileWeapons, Science.MissileWeaponsIndexer> missileWeapons, EquipArea<EquipmentPlanetaryWeapon, Sci_PlanetaryWeapons, Science.PlanetaryWeaponsIndexer> planetaryWeapons,
            EquipArea<EquipmentEW, Sci_Electronics, Science.ElectronicsIndexer> electronics)
        {
            // The indexer casts Sci_Areas to int and uses it as the list position. These adds must
            // therefore follow the Sci_Areas order: position 0 holds hull equipment and position 8
            // holds electronics.
            allEquipment.Add(hullEquipment);
            allEquipment.Add(engines);
            allEquipment.Add(shields);
            allEquipment.Add(energyWeapons);
            allEquipment.Add(plasmaWeapons);
            allEquipment.Add(antimatterWeapons);
            allEquipment.Add(missileWeapons);
            allEquipment.Add(planetaryWeapons);
            allEquipment.Add(electronics);
            // After the nine adds, the capacity shrinks to the count.
            allEquipment.TrimExcess();
        }

        public IEquipArea this[Sci_Areas index]
        {
            get { return allEquipment[(int)index]; }
        }

        #region IEnumerable<IEquipArea> Members

        IEnumerator<IEquipArea> IEnumerable<IEquipArea>.GetEnumerator()
        {
            // Resets the shared cursor, so a foreach always starts at the first area.
            index = -1;
            return this;
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            index = -1;
            return this;
        }

        #endregion

        #region IEnumerator<IEquipArea> Members

        IEquipArea IEnumerator<IEquipArea>.Current
        {
            // Valid only after MoveNext has returned true; at index -1 or 9 the list throws
            // ArgumentOutOfRangeException.
            get { return allEquipment[index]; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Nothing to release, and the cursor is left where enumeration stopped.
        /// </summary>
        void IDisposable.Dispose()
        {

        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get { return allEquipment[index]; }
        }

        bool System.Collections.IEnumerator.MoveNext()
        {
            // Advances first, so the first call moves from -1 to 0; it returns false once the
            // index reaches 9.
            index++;
            if (index < allEquipment.Count)
                return true;
            else
                return false;
        }

        void System.Collections.IEnumerator.Reset()
        {
            index = -1;
        }

        #endregion

    }
}
