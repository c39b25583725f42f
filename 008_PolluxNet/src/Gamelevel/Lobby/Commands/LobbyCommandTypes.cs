/*
 * Lists the lobby command kinds, from server and list updates to closing the lobby.
 */
namespace PolluxNet.Gamelevel.Lobby.Commands
{
    public enum LobbyCommandTypes
    {
        undefined,
        serverUpdate,
        createServer,
        serverSendUpdate,
        serverListUpdate,
        requestListUpdate,
        lobbyClose,
        command_LobbyGameUpdateUrl
    }
}
