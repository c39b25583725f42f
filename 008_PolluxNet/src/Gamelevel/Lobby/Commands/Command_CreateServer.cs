/*
 * A lobby command, tagged createServer, that announces a server to the lobby with its status,
 * object version and name.
 */
using System;

namespace PolluxNet.Gamelevel.Lobby.Commands
{
    [Serializable]
    public class command_CreateServer : LobbyCommand
    {
        public ServerStatus serverStatus;
        public Version objVersion;
        public string name;

        public command_CreateServer(ServerStatus serverStatus, Version objVersion, string name)
        {
            this.serverStatus = serverStatus;
            lobbyCommandType = LobbyCommandTypes.createServer;
            this.objVersion = objVersion;
            this.name = name;
        }
    }
}
