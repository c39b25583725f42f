/*
 * Snapshots every fleet into a serializable array and puts it back into the game's fleet
 * dictionary, either merged into existing fleets or replacing the whole set.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic;

namespace LostEmpire.LoadSave.DataElements
{
    [System.Serializable()]
    public class Fleet_Info : GameDataIO
    {
        #region FleetData
       

        public FleetData[] fleets;
        /// <summary>
        /// The array is sized to the fleet count at construction, so readDataFromGame expects that
        /// count to be unchanged.
        /// </summary>
        public Fleet_Info()
        {
            fleets = new FleetData[modInitiate.Fleets.Count];
        }
        #region IGameData Members

        public void readDataFromGame()
        {
            int i = 0;
            foreach (Fleet f in modInitiate.Fleets.Values)
            {
                fleets[i] = f.StoreFleet();
                i++;
            }
        }

        public void restoreDataToGame()
        {
            Fleet data;
            bool restored;
            foreach (FleetData f in this.fleets)
            {
                restored = false;
                // A fleet with a matching Index takes the stored data in place. Otherwise a new
                // fleet is built, added and given an UpdateCell call.
                if (modInitiate.Fleets.TryGetValue(f.Index, out data)) { data.Restore(f); restored = true; }
                if (!restored)
                {
                    data = new Fleet(f);
                    modInitiate.Fleets.Add(data.Index, data);
                    data.UpdateCell();
                }
            }
        }

        public void writeDataToGame()
        {
            // Replaces the whole dictionary, and a repeated Index in the data makes Add throw.
            modInitiate.Fleets = new Dictionary<int, Fleet>();
            for (int i = 0; i < fleets.Length; i++)
            {
                Fleet f = new Fleet(fleets[i]);
                modInitiate.Fleets.Add(f.Index, f);
                f.UpdateCell();
            }
            // AI commands are set in a second pass, once every fleet is in the dictionary.
            foreach (FleetData data in this.fleets)
            {
                Fleet f = modInitiate.Fleets[data.Index];
                if (f.Owner.Active == PlayerType.AI)
                {
                    f.SetAICommand(data);
                }
            }
        }
        #endregion
        #endregion
    }
}
