/*
 * Fetches the server list over a GameClient. connectStartBrowser connects and sends a list request
 * carrying the version and assembly name. A serverListUpdate reply raises the serverListUpdate
 * event and then closes the browser, so each run yields one list. currentStatus moves between
 * closed and running: the start call and the success callback set running, while close() and the
 * lost and failed callbacks set closed. The lost and failed callbacks also raise connectionLost
 * and connectFailed.
 */
using System;

using PolluxNet.CommandLevel.Client;
using PolluxNet.CommandLevel.Command;
using PolluxNet.Gamelevel.Lobby.Commands;

namespace PolluxNet.Gamelevel.Lobby
{
    public class LobbyBrowser
    {
        private GameClient client;

        public event serverListUpdate serverListUpdate;
        public event connectStatus connectFailed;
        public event connectStatus connectionLost;

        private lobbyStatus currentStatus;

        private System.Version version;
        private string assemblyName;

        /// <summary>
        /// Status starts closed so that the first connectStartBrowser call proceeds; the GameClient
        /// gets four callbacks, for received commands, lost connection, failed connect and
        /// successful connect.
        /// </summary>
        public LobbyBrowser(System.Version version, String assemblyName)
        {
            this.version = version;
            this.assemblyName = assemblyName;

            this.currentStatus = lobbyStatus.closed;
            client = new GameClient(5000, LobbyGUID.PolluxLobbyGUID, new GameClient.CommandReceived(this.client_newCommand),
                new GameClient.ClientStatus(this.client_connectionLost), new GameClient.ClientStatus(this.client_connectionFailed),
                new GameClient.ClientStatus(this.client_conectionSucceded));
        }


        /// <summary>
        /// Calls made while the status is running are ignored; the list request is sent straight
        /// after Connect, and client_conectionSucceded sends the same request again once the
        /// connection is reported up.
        /// </summary>
        public void connectStartBrowser(string hostname, ushort port)
        {
            if (this.currentStatus == lobbyStatus.closed)
            {
                this.CurrentStatus = lobbyStatus.running ;
                this.client.Connect(new ClientConnectInfo(hostname, port));
                this.client.sendCommand(new command_RequestListUpdate(this.version, this.assemblyName));
            }
        }

        /// <summary>
        /// Status becomes closed first, so the connectionLost callback fired by Disconnect raises
        /// no event; the close command is sent before the connection is dropped.
        /// </summary>
        public void close()
        {
            this.currentStatus = lobbyStatus.closed;
            this.client.sendCommand(new command_LobbyClose());
            this.client.Disconnect();
        }

        public lobbyStatus CurrentStatus
        {
            get
            {
                lock (this)
                {
                    return this.currentStatus;
                }
            }
            private set
            {
                lock (this)
                {
                    this.currentStatus = value;
                }
            }

        }

        /// <summary>
        /// One received list leads to one serverListUpdate event and then close(), which tells the
        /// other side to close and disconnects; a lobbyClose only disconnects.
        /// </summary>
        private void client_newCommand(NetCommand command)
        {
            LobbyCommand lobbyCmd = command as LobbyCommand;

            switch (lobbyCmd.LobbyCommandType)
            {
                case LobbyCommandTypes.serverListUpdate:
                    command_ServerListUpdate serverListUpdate = lobbyCmd as command_ServerListUpdate;
                    if (this.serverListUpdate != null)
                        this.serverListUpdate(serverListUpdate.serverList);
                    this.close();
                    break;
                case LobbyCommandTypes.lobbyClose:
                    this.client.Disconnect();
                    break;
            }

        }

        /// <summary>
        /// connectionLost is raised only when the status was not already closed, so a loss
        /// following close() stays silent.
        /// </summary>
        private void client_connectionLost()
        {
            if (this.currentStatus != lobbyStatus.closed)
            {
                this.currentStatus = lobbyStatus.closed;
                if (this.connectionLost != null)
                    this.connectionLost();
            }
            this.currentStatus = lobbyStatus.closed;
        }

        /// <summary>
        /// Unlike a lost connection, a failed connect always raises connectFailed, whatever the
        /// current status.
        /// </summary>
        private void client_connectionFailed()
        {
            this.currentStatus = lobbyStatus.closed;
            if (this.connectFailed != null)
                this.connectFailed();
        }

        private void client_conectionSucceded()
        {
            lock (this)
            {
                this.currentStatus = lobbyStatus.running;
            }
            this.client.sendCommand(new command_RequestListUpdate(this.version, this.assemblyName));
        }
    }
}
