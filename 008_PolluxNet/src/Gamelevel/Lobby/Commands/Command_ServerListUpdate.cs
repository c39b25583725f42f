/*
 * A lobby command, tagged serverListUpdate, that carries a list of ServerStatus entries; the list
 * is stored as given, not copied.
 */
using System;
using System.Collections.Generic;

namespace PolluxNet.Gamelevel.Lobby.Commands
{
    [Serializable]
    public class command_ServerListUpdate : LobbyCommand
    {
        public List<ServerStatus> serverList;

        public command_ServerListUpdate(List<ServerStatus> serverList)
        {
            this.serverList = serverList;
            lobbyCommandType = LobbyCommandTypes.serverListUpdate;
        }
    }
}
