/*
 * The client's handshake command, of type connect, carrying the software GUID and version from
 * SoftwareID; NetConnecterClient sends it right after connecting.
 */
using PolluxNet.CommandLevel.Command;
using System;
using System.Runtime.Serialization.Formatters;
namespace PolluxNet.CommandLevel.Command.Commands
{
    [Serializable]
    class CommandConnecting : ConnectCommand
    {
        public string guid;
        public int version;

        public CommandConnecting(string guid, int version)
            : base(ConnectCommandTypes.connect)
        {
            this.guid = guid;
            this.version = version;
        }
    }
}
