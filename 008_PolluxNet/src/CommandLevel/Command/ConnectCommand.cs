/*
 * Serializable abstract base for connect-level commands: it fixes the network command type to
 * connectCommand and records which ConnectCommandTypes subtype it carries.
 */
using System;

using PolluxNet.CommandLevel.Command.Commands;

namespace PolluxNet.CommandLevel.Command
{
    [Serializable]
    abstract class ConnectCommand : NetCommand
    {
        ConnectCommandTypes connectCommandType;

        public ConnectCommand(ConnectCommandTypes commandType)
            : base(CommandTypes.connectCommand)
        {
            this.connectCommandType = commandType;
        }

        public ConnectCommandTypes ConnectCommandType
        {
            get
            {
                return this.connectCommandType;
            }
        }
    }
}
