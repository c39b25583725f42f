/*
 * Serializable abstract root of every command. It stores a CommandTypes value from its
 * constructor, which subclasses can later overwrite through the protected setter.
 */
using System;

using PolluxNet.CommandLevel.Command.Commands;

namespace PolluxNet.CommandLevel.Command
{
    [Serializable]
    public abstract class NetCommand
    {

        private CommandTypes commandType;

        public NetCommand(CommandTypes commandType)
        {
            this.commandType = commandType;
        }

        public CommandTypes CommandType
        {
            get
            {
                return this.commandType;
            }

            protected set
            {
                this.commandType = value;
            }
        }
    }
}
