/*
 * Serializable connect command with no payload, tagged with the close type.
 */
using System;

namespace PolluxNet.CommandLevel.Command.Commands
{
    [Serializable]
    class CommandClose :ConnectCommand
    {
        public CommandClose()
            : base(ConnectCommandTypes.close)
        {

        }
    }
}
