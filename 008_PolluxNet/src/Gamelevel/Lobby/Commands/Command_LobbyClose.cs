/*
 * A payload-free lobby command; LobbyClient.stop sends it just before disconnecting.
 */
using System;

namespace PolluxNet.Gamelevel.Lobby.Commands
{
    [Serializable]
    public class command_LobbyClose : LobbyCommand
    {
        public command_LobbyClose()
        {
            lobbyCommandType = LobbyCommandTypes.lobbyClose;
        }
    }
}
