/*
 * Serializable abstract game command that marks each subclass as type GamehostCalculations.
 */
using System;

using PolluxNet.Gamelevel.Commands;

namespace PolluxNet.Gamelevel.Turnbased.Commands
{
    [Serializable]
    public abstract class command_GamehostCalculations : GameCommand
    {
        public command_GamehostCalculations() : base()
        {
            this.gameCommandType = GameCommandTypes.GamehostCalculations;
        }
    }
}
