/*
 * Records fleet changes as serializable snapshots: each created fleet, the latest state of each
 * changed fleet by index, and the indices of destroyed fleets. Execute replays them against
 * modInitiate.Fleets in a fixed order: creations, then changes, then kills. Because of that order,
 * a fleet that is both changed and destroyed ends up destroyed.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic;

namespace LostEmpire.Network.PlayerCommands
{
    [Serializable]
    class FleetDataObject
    {
        private List<LoadSave.DataElements.FleetData> createdFleets;
        private List<int> destroyedFleets;
        private Dictionary<int, LoadSave.DataElements.FleetData> fleetData;
        /// <summary>
        /// Set to the owner of the fleet passed to the most recent FleetChanged call.
        /// </summary>
        private int player;

        public FleetDataObject()
        {
            this.createdFleets = new List<LoadSave.DataElements.FleetData>();
            this.fleetData = new Dictionary<int, LoadSave.DataElements.FleetData>();
            this.destroyedFleets = new List<int>();
        }

        public void FleetChanged(Fleet fleet)
        {
            this.player = fleet.ownerID;
            // Removing the old entry before Add keeps only the latest snapshot; Add alone would
            // throw on a duplicate key.
            if (this.fleetData.ContainsKey(fleet.Index))
                this.fleetData.Remove(fleet.Index);
            this.fleetData.Add(fleet.Index, fleet.StoreFleet());
        }

        public void FleetCreated(Fleet fleet)
        {
            this.createdFleets.Add(fleet.StoreFleet());
        }
        public void FleetDestroyed(Fleet fleet)
        {
            // Each index is stored once, so every fleet is killed at most once.
            if (!this.destroyedFleets.Contains(fleet.Index)) this.destroyedFleets.Add(fleet.Index);
        }

        public void Execute()
        {
            Fleet fleet;
            foreach (LoadSave.DataElements.FleetData fleetData in this.createdFleets)
            {
                fleet = Fleet.CreateFleet(fleetData.OwnerID);
                fleet.Restore(fleetData, true);
            }

            foreach (LoadSave.DataElements.FleetData fleetData in this.fleetData.Values)
            {
                if (fleetData != null)
                {
                    // A changed fleet that no longer exists is created again from its snapshot.
                    if (modInitiate.Fleets.TryGetValue(fleetData.Index, out fleet))
                    {
                        fleet.Restore(fleetData, true);
                    }        
                    else
                    {
                        fleet = Fleet.CreateFleet(fleetData.OwnerID);
                        fleet.Restore(fleetData, true);
                    }
                }
            }

            // The key check skips indices that are no longer in modInitiate.Fleets.
            foreach (int fleetIndex in this.destroyedFleets)
                if(modInitiate.Fleets.ContainsKey(fleetIndex))
                    Fleet.KillFleet(modInitiate.Fleets[fleetIndex]);
                   
        }
    }
}
