using System;
using System.Collections.Generic;
using Oblato.GalaxyGeneration;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// What the multiplayer lobby chose: the player slots in slot order (a slot's index is the
    /// player's index in the game), the galaxy and the victory conditions. The host sends it to
    /// the clients with the world, and each client puts its own slot number into localPlayerNo.
    /// </summary>
    [Serializable]
    class MultiPlayerGameCreationInfo
    {
        public int localPlayerNo;
        public List<PlayerStartupInfo> PlayerList;
        public GenerationParameters GalaxyParameters;
        public Galaxy Galaxy;
        public Dictionary<VictoryCondition, bool> VictoryConditions;

        public MultiPlayerGameCreationInfo(int localPlayerNo, List<PlayerStartupInfo> playerList, GenerationParameters galaxyParameters,
            Galaxy galaxy, Dictionary<VictoryCondition, bool> victoryConditions)
        {
            this.localPlayerNo = localPlayerNo;
            PlayerList = playerList;
            GalaxyParameters = galaxyParameters;
            Galaxy = galaxy;
            VictoryConditions = victoryConditions;
        }
    }
}
