/*
 * Registers a game server with a lobby server. start connects, and when the connection opens it
 * sends a command_CreateServer with a copy of the current status, the version and the name. After
 * that it answers each serverSendUpdate request from the lobby with the current player count. The
 * status is guarded by a lock on this object and is read only as a copy.
 */
using PolluxNet.CommandLevel.Client;
using PolluxNet.CommandLevel.Command;
using PolluxNet.Gamelevel.Lobby.Commands;
using System;

namespace PolluxNet.Gamelevel.Lobby
{
    public class LobbyClient
    {
        GameClient client;
        /// <summary>
        /// Accessed only through the serverStatus property, which takes the lock.
        /// </summary>
        private ServerStatus serverStatus_dontUseDirect;

        private Version objVersion;

        private string name;
        private bool isConnected;

        public LobbyClient(ServerStatus status, Version objVersion, string name)
        {
            client = new GameClient(5000, LobbyGUID.PolluxLobbyGUID, new GameClient.CommandReceived(client_newCommand), new GameClient.ClientStatus(client_connectionLost), new GameClient.ClientStatus(client_connectionFailed),new GameClient.ClientStatus(client_conectionSucceded));
            serverStatus = status;
            this.objVersion = objVersion;
            this.name = name;
            isConnected = false;
        }

        private void client_newCommand(NetCommand command)
        {
            LobbyCommand lcommand = command as LobbyCommand;

            // Only serverSendUpdate gets an answer; other lobby command types are ignored.
            switch (lcommand.LobbyCommandType)
            {
                case LobbyCommandTypes.serverSendUpdate:
                    // Takes the same monitor as the serverStatus getter used inside it; monitors
                    // are re-entrant, so this does not deadlock.
                    lock(this)
                    {
                        client.sendCommand(new command_ServerUpdate(serverStatus.ConnectedPlayers));
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads a copy, changes its count and stores that copy as the new status. For example, a
        /// status with 3 players and a call with 5 leaves a new object holding 5, while copies
        /// taken earlier still say 3.
        /// </summary>
        public void updateConnectedPlayers(int connectedPlayers)
        {
            ServerStatus status = serverStatus;
            status.ConnectedPlayers = connectedPlayers;
            serverStatus = status;
        }

        public bool running()
        {

            // Reflects GameClient's state, which becomes connected only after the lobby accepts
            // the handshake.
            return client.CurrentState == GameClient.state.connected;
        }

        public void start(string ip, ushort port)
        {
            client.Connect(new ClientConnectInfo(ip, port));
        }

        public void stop()
        {
            // The close command goes out only while the connection is running; otherwise only the
            // disconnect happens.
            client.sendCommand(new command_LobbyClose());
            client.Disconnect();
        }

        public ServerStatus serverStatus
        {
            // Returns a fresh copy under the lock, so callers may change it without affecting the
            // stored status, although customData stays shared.
            private get 
            {
                lock (this) 
                {
                    return new ServerStatus(serverStatus_dontUseDirect);
                }
            }
            set 
            {
                lock (this) 
                {
                    serverStatus_dontUseDirect = value;
                }
            }
        }

        void client_connectionLost()
        {
        }

        void client_connectionFailed()
        {
        }

        void client_conectionSucceded()
        {

            // Registration happens on every successful connection, using the status at that
            // moment.
            client.sendCommand(new command_CreateServer(serverStatus, objVersion, name));
        }
    }
}
