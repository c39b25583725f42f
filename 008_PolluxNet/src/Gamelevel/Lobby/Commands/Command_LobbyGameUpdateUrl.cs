/*
 * A lobby command, tagged command_LobbyGameUpdateUrl, that carries a URL together with the version
 * it refers to.
 */
using System;
namespace PolluxNet.Gamelevel.Lobby.Commands
{
    [Serializable]
    public class command_LobbyGameUpdateUrl : LobbyCommand
    {
        public string url;
        public Version newVersion;

        public command_LobbyGameUpdateUrl(string url, Version version)
        {
            lobbyCommandType = LobbyCommandTypes.command_LobbyGameUpdateUrl;
            this.url = url;
            this.newVersion = version;
        }
    }
}
