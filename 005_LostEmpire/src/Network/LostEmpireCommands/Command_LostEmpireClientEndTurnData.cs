/*
 * An end-of-turn command sent by a client. It extends the library's command_ClientEndTurnData and
 * carries the player's commands for the turn.
 */
using System;
using PolluxNet.Gamelevel.Turnbased.Commands;
using LostEmpire.Network.PlayerCommands;

namespace LostEmpire.Network.LostEmpireCommands
{
    [Serializable]
    class command_LostEmpireClientEndTurnData:command_ClientEndTurnData
    {
        public PlayerCommands.PlayerCommands playerCommands;
        public command_LostEmpireClientEndTurnData(PlayerCommands.PlayerCommands playerCommands)
        {
            this.playerCommands = playerCommands;
        }
    }
}
