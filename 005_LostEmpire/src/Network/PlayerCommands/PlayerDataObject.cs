/*
 * Holds the latest snapshot of the local player and restores it onto the entry of
 * modInitiate.players whose index equals the snapshot's ID.
 */
using System;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.GameLogic;

namespace LostEmpire.Network.PlayerCommands
{
    [Serializable]
    class PlayerDataObject
    {
        public LoadSave.DataElements.PlayerData playerData;

        public void PlayerChanged(Player player)
        {
            playerData = player.StorePlayer();
        }

        public void Execute()
        {
            // Null means no player change was recorded.
            if (playerData != null)
            {
              // The receiver's current FleetIdCounter is saved and put back after Restore, so it
              // survives the restore in place of the snapshot's value.
              int fleetCounter = modInitiate.players[playerData.ID].FleetIdCounter;
              modInitiate.players[playerData.ID].Restore(playerData);
              modInitiate.players[playerData.ID].FleetIdCounter = fleetCounter;
            }
        }
    }
}
