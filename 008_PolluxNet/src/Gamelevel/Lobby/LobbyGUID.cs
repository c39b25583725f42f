/*
 * Holds the fixed string identifier the lobby browser passes to GameClient.
 */
using System;

namespace PolluxNet.Gamelevel.Lobby
{
    [Serializable]
    public class LobbyGUID
    {
        public const String PolluxLobbyGUID = "POLLUX-LOBBY";

        public LobbyGUID()
        {

        }
    }
}
