/*
 * Holds lists of part IDs for the hull designer, one list per part category, as a serializable
 * record.
 */
using System;
using System.Collections.Generic;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class HullDesignerData
    {
        public List<int> hullEquipmentIDs;
        public List<int> engineIDs;
        public List<int> electronicsIDs;
        public List<int> hullArmorIDs;
        public List<int> hullSizeIDs;
        public List<int> largeWeaponsIDs;
        public List<int> mediumWeaponsIDs;
        public List<int> pointWeaponsIDs;
        public List<int> smallWeaponsIDs;

        /// <summary>
        /// Every list starts null, so init must run before anything is added. Calling init again
        /// discards all stored IDs.
        /// </summary>
        public void init()
        {
            hullEquipmentIDs = new List<int>();
            engineIDs = new List<int>();
            electronicsIDs = new List<int>();
            hullArmorIDs = new List<int>();
            hullSizeIDs = new List<int>();
            largeWeaponsIDs = new List<int>();
            mediumWeaponsIDs = new List<int>();
            pointWeaponsIDs = new List<int>();
            smallWeaponsIDs = new List<int>();
        }
    }
}
