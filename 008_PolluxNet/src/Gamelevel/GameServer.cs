/*
 * Wraps a NetConnectorServer so game code deals with Player objects instead of raw client IDs. The
 * constructor requires all three callbacks, subscribes to the connector's events and starts it.
 * From then on the connector's event handlers keep the players dictionary in step and pass
 * connect, disconnect and command events on to the callbacks. The dictionary is shared between
 * those handlers and closeClient, so each access happens under a lock on it, and callbacks run
 * after the lock is released. Clients connecting beyond playersAllowed get no Player, so their
 * commands are never forwarded.
 */
using System;
using System.Collections.Generic;

using PolluxNet.CommandLevel.Server;
using PolluxNet.CommandLevel.Command;

namespace PolluxNet.Gamelevel
{
    public class Player
    {
        public readonly uint clientID;

        public Player(uint clientID)
        {
            this.clientID = clientID;
        }
    }

    public class GameServer
    {
        NetConnectorServer server;

        /// <summary>
        /// Upper bound on Player entries, checked each time a client connects.
        /// </summary>
        readonly int playersAllowed;

        // data
        Dictionary<uint, Player> players;

        // network status callbacks
        public delegate void PlayerStatus(Player player);
        // network command status callback

        public delegate void CommandReceived(NetCommand command, Player player);


        PlayerStatus clientConnected;
        PlayerStatus clientDisconnected;
        CommandReceived commandReceived;

        /// <summary>
        /// All three callbacks are checked before the connector is created. The handlers are
        /// attached before start(), so events the connector raises from then on reach this
        /// instance.
        /// </summary>
        public GameServer(int playersAllowed, ushort port, PlayerStatus clientConnected, PlayerStatus clientDisconnected, CommandReceived commandReceived, string GameGUID)
        {
            players = new Dictionary<uint, Player>();

            if (clientConnected == null || clientDisconnected == null || commandReceived == null)
                throw new ArgumentNullException("network callback not set");

            this.commandReceived = commandReceived;

            this.clientConnected = clientConnected;
            this.clientDisconnected = clientDisconnected;

            this.playersAllowed = playersAllowed;

            server = new NetConnectorServer(new PolluxNet.CommandLevel.SoftwareID(GameGUID, 4), new ServerConnectInfo(playersAllowed, port));
            server.ConnectionClientClosedConnection += new PolluxNet.CommandLevel.Server.NetConnectorServer.ConnectionStatus(server_ConnectionClientClosedConnection);
            server.ConnectionClientConnected += new PolluxNet.CommandLevel.Server.NetConnectorServer.ConnectionStatus(server_ConnectionClientConnected);
            server.ConnectionCommandReceived += new PolluxNet.CommandLevel.Server.NetConnectorServer.CommandReceived(server_ConnectionCommandReceived);
            server.ConnectionIllegalDataReceived += new PolluxNet.CommandLevel.Server.NetConnectorServer.ConnectionStatus(server_ConnectionIllegalDataReceived);
            server.ConnectionWrongCommandReceived += new PolluxNet.CommandLevel.Server.NetConnectorServer.CommandReceived(server_ConnectionWrongCommandReceived);


            server.start();
        }

        public string getPlayerIP(Player player)
        {
            return server.getClientIP(player.clientID);
        }

        public void disconnect()
        {
            server.stop();
        }

        /// <summary>
        /// Removes the Player before closing the connection. If the connector then reports the
        /// closed connection, the lookup finds nothing and clientDisconnected is not raised for
        /// this player.
        /// </summary>
        public void closeClient(Player player)
        {
            lock (players)
            {
                if (players.ContainsKey(player.clientID))
                {
                    players.Remove(player.clientID);
                }
            }

            server.CloseClient(player.clientID);
        }

        public void sendCommand(NetCommand command, Player player)
        {
            server.sendCommand(player.clientID, command);
        }

        /// <summary>
        /// A wrong command closes the client without touching players; its Player is removed only
        /// if the connector then reports the closed connection.
        /// </summary>
        void server_ConnectionWrongCommandReceived(NetCommand command, uint clientID)
        {
            server.CloseClient(clientID);
        }

        void server_ConnectionIllegalDataReceived(uint clientID)
        {
            // ignore for now
        }

        /// <summary>
        /// Commands from client IDs with no Player, such as connections over playersAllowed, are
        /// dropped, and the callback runs outside the lock.
        /// </summary>
        void server_ConnectionCommandReceived(NetCommand command, uint clientID)
        {
            // find player from clientID
            Player player = null;
            lock (players)
            {
                if (players.ContainsKey(clientID))
                {
                    player = players[clientID];
                }
            }
            if (player != null)
            {
                commandReceived(command, player);
            }
        }

        /// <summary>
        /// With playersAllowed 2 and two entries present, a third client gets no Player and no
        /// callback, and nothing here closes its connection.
        /// </summary>
        void server_ConnectionClientConnected(uint clientID)
        {
            // limit connections
            Player player = null;
            lock (players)
            {
                if (players.Values.Count < playersAllowed)
                {
                    player = new Player(clientID);
                    players.Add(clientID, player);
                }
            }
            if (player != null)
            {
                clientConnected(player);
            }
        }

        /// <summary>
        /// Removing under the lock and calling back outside it means clientDisconnected fires at
        /// most once per Player, even if closeClient removes the same entry concurrently.
        /// </summary>
        void server_ConnectionClientClosedConnection(uint clientID)
        {
            // remove player from game
            Player player = null;
            lock (players)
            {
                if (players.ContainsKey(clientID))
                {
                    player = players[clientID];

                    players.Remove(clientID);
                }
            }
            if (player != null)
            {
                clientDisconnected(player);
            }
        }
    }
}
