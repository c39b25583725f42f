/*
 * The base for lobby commands. Every lobby command is a dataCommands NetCommand, so
 * NetConnecterClient.sendCommand lets it through once the connection is running. Its subtype stays
 * undefined until a subclass constructor sets it.
 */
using PolluxNet.CommandLevel.Command;
using PolluxNet.CommandLevel.Command.Commands;
using System;

namespace PolluxNet.Gamelevel.Lobby.Commands
{
    [Serializable]
    public abstract class LobbyCommand : NetCommand
    {
        protected LobbyCommandTypes lobbyCommandType = LobbyCommandTypes.undefined;

        public LobbyCommand() : base(CommandTypes.dataCommands) { }

        public LobbyCommandTypes LobbyCommandType 
        { 
            get { return lobbyCommandType; }
        }
    }
}
