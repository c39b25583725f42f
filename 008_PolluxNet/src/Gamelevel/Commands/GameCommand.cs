/*
 * Serializable abstract base for game commands: it sends as CommandTypes.dataCommands and starts
 * with GameCommandTypes.undefined until a subclass constructor assigns its own type.
 */
using System;

using PolluxNet.CommandLevel.Command;
using PolluxNet.CommandLevel.Command.Commands;

namespace PolluxNet.Gamelevel.Commands
{
    [Serializable]
    public abstract class GameCommand : NetCommand
    {
        protected GameCommandTypes gameCommandType;

        public GameCommand() : base(CommandTypes.dataCommands)
        {
            this.gameCommandType = GameCommandTypes.undefined;
        }

        public GameCommandTypes GameCommandType
        {
            get
            {
                return this.gameCommandType;
            }
        }
    }
}
