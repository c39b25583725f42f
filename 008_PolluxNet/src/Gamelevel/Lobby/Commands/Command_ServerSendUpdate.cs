/*
 * A payload-free lobby command; LobbyClient answers each one with a command_ServerUpdate.
 */
using System;
namespace PolluxNet.Gamelevel.Lobby.Commands
{
    [Serializable]
    public class command_serverSendUpdate : LobbyCommand
    {
        public command_serverSendUpdate()
        {
            lobbyCommandType = LobbyCommandTypes.serverSendUpdate;
        }
    }
}
