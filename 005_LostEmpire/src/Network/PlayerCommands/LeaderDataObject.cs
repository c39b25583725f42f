/*
 * Keeps the latest snapshot of each changed leader, keyed by id. Execute writes every snapshot
 * into modInitiate.AllLeaders, creating a new Leader where the slot is null and restoring the
 * existing leader otherwise.
 */
using System;
using System.Collections.Generic;
using LostEmpire.Network.PlayerCommands;
using LostEmpire.GameLogic;

namespace LostEmpire.Network.PlayerCommands
{
    [Serializable]
    class LeaderDataObject
    {
        //für jeden leader wird eine datenbeschreibung gespeichert
        private Dictionary<int, LoadSave.DataElements.DataLeader> leaderData;

        public LeaderDataObject()
        {
            this.leaderData = new Dictionary<int, LoadSave.DataElements.DataLeader>();
        }

        public void LeaderChanged(Leader leader)
        {
            // A repeated change replaces the earlier snapshot instead of throwing on a duplicate
            // key.
            if (this.leaderData.ContainsKey(leader.id))
                this.leaderData.Remove(leader.id);
            this.leaderData.Add(leader.id, leader.StoreLeader());
        }

        public void Execute()
        {
            foreach (LoadSave.DataElements.DataLeader leaderData in this.leaderData.Values)
            {
                // The snapshot's ID must be a valid index into AllLeaders.
                if (modInitiate.AllLeaders[leaderData.ID] == null)
                    modInitiate.AllLeaders[leaderData.ID] = new Leader(leaderData);
                else
                    modInitiate.AllLeaders[leaderData.ID].Restore(leaderData);

            }

        }
    }
}
