/*
 * Carries a server's game setup: the player limit and closed slots go to the ServerSetup base, and
 * this class adds the galaxy, its generation parameters and the winning conditions.
 */
using System;
using PolluxNet.Gamelevel.Turnbased.Server;
using System.Collections.Generic;
using Oblato.GalaxyGeneration;

namespace LostEmpire.Network.LostEmpireCommands
{
    /// <summary>
    /// Marked for .NET serialization, so the types of all three fields must be serializable as
    /// well.
    /// </summary>
    [Serializable]
    class LostEmpireServerSetup : ServerSetup
    {
        public GenerationParameters galaxyParameters;
        public Galaxy galaxy;
        public WinningConditions winningConditions;

        public LostEmpireServerSetup(int maxPlayers, List<bool> closedSlots, Galaxy galaxy, GenerationParameters galaxyParameters, WinningConditions winningConditions)
            :base(maxPlayers,closedSlots)
        {
            this.galaxy = galaxy;
            this.galaxyParameters = galaxyParameters;
            this.winningConditions = winningConditions;
        }        
    }
}
