/*
 * Bundles one player's pending changes (player, fleets, planets, leaders and contact messages)
 * into a serializable package that can later be replayed into the game state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace LostEmpire.Network.PlayerCommands
{
    [Serializable]
    class PlayerCommands
    {
        public FleetDataObject fleetDataObject;
        public PlanetDataObject planetaryDataObject;
        public PlayerDataObject playerDataObject;
        public LeaderDataObject leaderDataObject;
        public LoadSave.DataElements.ContactMessageConatiner contactMesagesList;
        
        public PlayerCommands()
        {
            fleetDataObject = new FleetDataObject();
            planetaryDataObject = new PlanetDataObject();
            playerDataObject = new PlayerDataObject();
            leaderDataObject = new LeaderDataObject();
        }
        /// <summary>
        /// Applies the stored parts in a fixed order: player data first, then fleets, planets and
        /// leaders, and contact messages last.
        /// </summary>
        public void executeCommands(int playerNo)
        {
            playerDataObject.Execute();
            fleetDataObject.Execute();
            planetaryDataObject.Execute();
            leaderDataObject.Execute();
            executeContactMessages();

        }

        /// <summary>
        /// Copies the global contact message list into contactMesagesList. The constructor does not
        /// set this field, so it stays null until this runs.
        /// </summary>
        internal void makeReady()
        {
            contactMesagesList = LoadSave.DataElements.ContactMessageContainerHelper.Store(modInitiate.ContactMessages);
        }

        /// <summary>
        /// The restored messages are appended to the existing global list rather than replacing it.
        /// </summary>
        private void executeContactMessages()
        {
            modInitiate.ContactMessages.AddRange(LoadSave.DataElements.ContactMessageContainerHelper.RestoreList(contactMesagesList));
        }

    }
}
