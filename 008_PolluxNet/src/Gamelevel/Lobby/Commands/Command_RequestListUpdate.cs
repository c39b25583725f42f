/*
 * A lobby command, tagged requestListUpdate, that carries the requester's object version and name.
 */
using System;

namespace PolluxNet.Gamelevel.Lobby.Commands
{
    [Serializable]
    public class command_RequestListUpdate : LobbyCommand
    {
        public Version objVersion;
        public string name;

        public command_RequestListUpdate(Version objVersion, string name)
        {
            lobbyCommandType = LobbyCommandTypes.requestListUpdate;
            this.objVersion = objVersion;
            this.name = name;
        }
    }
}
