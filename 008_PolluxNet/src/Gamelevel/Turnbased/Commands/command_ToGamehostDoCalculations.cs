/*
 * Serializable game command bundling a list of end-of-turn commands. The constructor stores the
 * caller's list reference, not a copy, so changes the caller makes to that list afterwards show up
 * in this command.
 */
using System;
using System.Collections.Generic;
using PolluxNet.Gamelevel.Commands;

namespace PolluxNet.Gamelevel.Turnbased.Commands
{
    [Serializable]
    public class command_ToGamehostDoCalculations : GameCommand
    {
        public List<command_ClientEndTurnData> AllClientTurnCommands;

        public command_ToGamehostDoCalculations(List<command_ClientEndTurnData> AllClientTurnCommands)
        {

            this.AllClientTurnCommands = AllClientTurnCommands;
            this.gameCommandType = GameCommandTypes.ToGamehostDoCalculations;
        }
    }
}
