/*
 * Copies the game's leaders between modInitiate.AllLeaders and a serializable list for saving and
 * loading. readDataFromGame captures the leaders; writeDataToGame rebuilds the array and puts each
 * stored leader back in the slot of its ID.
 */
using System;
using System.Collections.Generic;

using LostEmpire.NewForms;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable()]
    public class LeaderInfo : GameDataIO
    {
        public List<DataLeader> Leaders;
        /// <summary>
        /// Holds the array length including empty slots, so a restore rebuilds an array of the same
        /// size and IDs keep their slots.
        /// </summary>
        public int NumLeaders;

        public LeaderInfo()
        {
            Leaders = new List<DataLeader>();
        }

        public void readDataFromGame()
        {
            NumLeaders = modInitiate.AllLeaders.Length;

            for (int i = 0; i < modInitiate.AllLeaders.Length; i++)
            {
                // Empty slots are skipped. An array of 10 slots holding 7 leaders stores 7 entries
                // and NumLeaders 10.
                if (modInitiate.AllLeaders[i] != null)
                {
                    DataLeader newLeader = modInitiate.AllLeaders[i].StoreLeader();
                    this.Leaders.Add(newLeader);
                }
            }
        }

        public void writeDataToGame()
        {
            // Every slot starts empty. Each stored leader returns to the slot of its ID, so every
            // ID must be below NumLeaders.
            modInitiate.AllLeaders = new GameLogic.Leader[this.NumLeaders];
            // A network client's empires keep only the stored leaders (not one that died in the host's turn).
            foreach (GameLogic.Player player in modInitiate.players)
                if (player != null)
                    player.Leaders.Clear();

            for (int i = 0; i < this.Leaders.Count; i++)
            {
                DataLeader leader = this.Leaders[i];
                modInitiate.AllLeaders[leader.ID] = new GameLogic.Leader(leader);
            }
        }

        public void restoreDataToGame()
        {
            // Restoring does the same work as writing.
            this.writeDataToGame();
        }
    }
}
