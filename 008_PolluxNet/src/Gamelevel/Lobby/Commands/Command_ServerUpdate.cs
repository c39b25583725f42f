using System;
namespace PolluxNet.Gamelevel.Lobby.Commands
{
    /// <summary>
    /// Use to send updates from the normal server to the lobby server 
    /// </summary>
    [Serializable]
    public class command_ServerUpdate : LobbyCommand
    {
        public int connectedClients;

        /// <summary>
        /// LobbyClient fills connectedClients from ServerStatus.ConnectedPlayers when answering
        /// command_serverSendUpdate.
        /// </summary>
        public command_ServerUpdate(int connectedClients)
        {
            this.connectedClients = connectedClients;
            lobbyCommandType = LobbyCommandTypes.serverUpdate;
        }
    }
}
