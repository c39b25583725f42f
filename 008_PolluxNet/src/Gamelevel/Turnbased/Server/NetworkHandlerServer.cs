/*
 * Runs the server side of a turn-based game: it owns a GameServer, keeps slot and host bookkeeping
 * in a ServerState and can advertise itself through a lobby client. Network callbacks only enqueue
 * connected players, disconnected players and game commands under a lock on this object and pulse
 * it. A single background thread wakes, drains the queues in that order and makes the game-state
 * changes. The run mode moves from lobby to gameHostLoading to running, and leaving the lobby
 * stops the lobby client. startServer must run first; disconnect only signals the thread to stop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using PolluxNet.Gamelevel;
using PolluxNet.Gamelevel.Turnbased;
using PolluxNet.LowLevel.Common;
using PolluxNet.CommandLevel.Server;
using PolluxNet.CommandLevel;
using PolluxNet.Gamelevel.Commands;
using PolluxNet.Gamelevel.Turnbased.Commands;
using PolluxNet.CommandLevel.Command;
using System.Collections;
using System.Security.Cryptography;

namespace PolluxNet.Gamelevel.Turnbased.Server
{
    public class NetworkHandlerServer : NetworkHandler
    {
        #region type defs

        /// <summary>
        /// Session lifecycle: none before start and after the loop ends, lobby while players may
        /// join, gameHostLoading between the host's start request and its load-done reply, running
        /// afterwards.
        /// </summary>
        enum GameRunModes { none = 0, lobby = 1, gameHostLoading = 2, running = 3 };

        #endregion

        #region vars

        // local
        GameRunModes currentGameRunMode_dontwrite = GameRunModes.none;
        /// <summary>
        /// Set and cleared only by serverThreadLoop; startServer polls it to wait until an earlier
        /// loop has finished.
        /// </summary>
        bool running = false;

        ServerState serverState;
        GameServer server = null;
        /// <summary>
        /// Start request kept from the host so it can be re-sent to a new host if the host leaves
        /// while loading.
        /// </summary>
        GameCommand hostStartGameCommand = null;
        /// <summary>
        /// Read by the loop after each wait; disconnect sets it and pulses so the loop exits
        /// without sitting out the wait timeout.
        /// </summary>
        bool stopServer = false;
        
        #endregion

        private Lobby.LobbyClient lobbyClient;

        /// <summary>
        /// Mode changes go through this setter so that any move out of lobby stops the lobby
        /// client; writing the backing field directly would skip that step.
        /// </summary>
        GameRunModes CurrentGameRunMode
        {
            get
            {
                return currentGameRunMode_dontwrite;
            }
            set
            {
                if ( currentGameRunMode_dontwrite == GameRunModes.lobby && value != GameRunModes.lobby )
                {
                    closeLobbyConnection();
                }
                currentGameRunMode_dontwrite = value;
            }
        }

        #region start stop server
        //started from outside the library

        Queue<Player> newConnectedPlayersQueue;
        Queue<Player> newDisconnectedPlayersQueue;
        Queue<GameCommandHolder> newGameCommandsQueue;

        Thread thread;

        System.Version objVersion;
        string assemblyname;
        bool dedicatedServer;

        string lobbyServerAdress;
        ushort lobbyServerPort;
        /// <summary>
        /// True only after a lobby client was started, so the dedicated-server reset knows whether
        /// to restart it.
        /// </summary>
        bool internetServer;

        ServerStartupInfo startupInfo;

        /// <summary>
        /// If a loop is still running, this either stops it (killServerIfRunning) or throws, then
        /// sleeps in 100 ms steps until serverThreadLoop clears running.
        /// </summary>
        public void startServer(ServerStartupInfo startupInfo, bool dedicated, System.Version objVersion, string assemblyname)
        {
            if (running)
                if (startupInfo.killServerIfRunning)
                {
                    disconnect();
                }
                else
                {
                    throw new Exception("network allready used");
                }

            this.startupInfo = startupInfo;
            CurrentGameRunMode = GameRunModes.lobby;
            this.objVersion = objVersion;
            this.assemblyname = assemblyname;

            lobbyServerAdress = startupInfo.lobbyIP;
            lobbyServerPort = startupInfo.lobbyPort;

            internetServer = false;

            dedicatedServer = dedicated;

            while (running)
            {
                Thread.Sleep(100);
            }

            // The queues are created before the GameServer because its constructor starts the
            // connector, and connection callbacks can arrive before the loop thread exists; such
            // events wait in the queues.
            newConnectedPlayersQueue = new Queue<Player>();
            newDisconnectedPlayersQueue = new Queue<Player>();
            newGameCommandsQueue = new Queue<GameCommandHolder>();

            

            serverState = new ServerState(startupInfo.setup);

            // The player limit comes from the setup's MaxPlayers, so GameServer refuses extra
            // Player entries before ServerState ever sees them.
            server = new GameServer(serverState.MaxPlayers, startupInfo.port, new GameServer.PlayerStatus(server_clientConnected), new GameServer.PlayerStatus(server_clientDisconnected), new GameServer.CommandReceived(server_commandReceived), gameGUID);

            ThreadStart ts = new ThreadStart(serverThreadLoop);
            thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Name = "NetworkHandlerServer (Dedicated=" + dedicatedServer + ")";
            thread.Start();

            // In internet mode the lobby gets the server's name and port, a player count of zero,
            // and the ServerSetup serialized with BinaryFormatter as customData.
            if (startupInfo.internetMode)
            {
                Lobby.Commands.ServerStatus status = new Lobby.Commands.ServerStatus();
                status.ConnectedPlayers = 0;
                status.Name = startupInfo.name;
                status.Port = startupInfo.port;
                status.IP = "mangler";
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(ms, serverState.ServerSetup);

                status.customData = ms.ToArray();

                lobbyClient = new Lobby.LobbyClient(status, objVersion, assemblyname);
                internetServer = true;
                lobbyClient.start(startupInfo.lobbyIP, startupInfo.lobbyPort);
            }
        }

        /// <summary>
        /// Only signals the loop. The GameServer and lobby client are shut down by serverThreadLoop
        /// on its way out, so they may still be active when this returns.
        /// </summary>
        public void disconnect()
        {
            stopServer = true;
            lock (this)
            {
                Monitor.Pulse(this);
            }
        }

        void server_clientConnected(Player player)
        {
            lock (this)
            {
                newConnectedPlayersQueue.Enqueue(player);

                Monitor.Pulse(this);
            }
        }

        void server_clientDisconnected(Player player)
        {
            lock (this)
            {
                newDisconnectedPlayersQueue.Enqueue(player);

                Monitor.Pulse(this);
            }
        }

        /// <summary>
        /// Only GameCommand instances are queued; any other NetCommand is dropped here.
        /// </summary>
        void server_commandReceived(NetCommand command, Player player)
        {
            lock (this)
            {
                GameCommand gameCommand = command as GameCommand;
                if (gameCommand != null)
                {
                    lock (newGameCommandsQueue)
                    {
                        newGameCommandsQueue.Enqueue(new GameCommandHolder(player, gameCommand));
                        
                        Monitor.Pulse(this);
                    }
                }
            }
        }

        /// <summary>
        /// Each Empty method copies and clears its queue under the same lock the callbacks enqueue
        /// under. The loop therefore handles a fixed batch without holding the lock, and no event
        /// is lost or handled twice.
        /// </summary>
        List<Player> EmptyConnectedClients()
        {
            lock ( this )
            {
                List<Player> list = new List<Player>(newConnectedPlayersQueue);
                newConnectedPlayersQueue.Clear();

                return list;
            }
        }

        List<Player> EmptyDisconnectedClients()
        {
            lock (this)
            {
                List<Player> list = new List<Player>(newDisconnectedPlayersQueue);
                newDisconnectedPlayersQueue.Clear();

                return list;
            }
        }

        List<GameCommandHolder> EmptyNewGameCommands()
        {
            lock (this)
            {
                List<GameCommandHolder> list = new List<GameCommandHolder>( newGameCommandsQueue );
                newGameCommandsQueue.Clear();

                return list;
            }
        }

        /// <summary>
        /// Checking the queues and waiting happen under one lock, so a pulse sent after the check
        /// cannot be missed. The 5000 ms timeout bounds how long the loop waits before re-checking
        /// stopServer when no pulse arrives.
        /// </summary>
        void waitForNewEvents()
        {
            lock ( this )
            {
                if ( newConnectedPlayersQueue.Count == 0 && newDisconnectedPlayersQueue.Count == 0 && newGameCommandsQueue.Count == 0 )
                {
                    Monitor.Wait(this, 5000);
                }
            }            
        }

        /// <summary>
        /// Each pass handles disconnects before connects, so slots freed in the same batch can go
        /// to newcomers. It then reacts to any host change, then processes game commands.
        /// </summary>
        void serverThreadLoop()
        {
            stopServer = false;
            running = true;
            CurrentGameRunMode = GameRunModes.lobby;

            while (!stopServer)
            {
                waitForNewEvents();

                if (stopServer)
                    break;

                // Remembering the host before the batch lets the loop detect that a disconnect or
                // connect changed who is host.
                Player oldHost = serverState.GameHost;

                List<Player> listDisconnectClients = EmptyDisconnectedClients();
                foreach (Player player in listDisconnectClients)
                {
                    handleNewClientDisconnected(player);
                }

                List<Player> listConnectClients = EmptyConnectedClients();
                foreach (Player player in listConnectClients)
                {
                    handleNewConnectedClient(player);
                }

                if (oldHost == serverState.GameHost)
                {
                    // do nothing
                }
                else
                {
                    if ( serverState.GameHost != null )
                    {
                        // Waits 2000 ms before telling the new host, and the whole loop, including
                        // queued commands, is held up for that time.
                        Thread.Sleep(2000);
                        server.sendCommand(new command_assignGameHost(), serverState.GameHost);
                    }
                    else
                    {
                        // With no host left, a non-dedicated server shuts down. A dedicated one
                        // resets to a fresh ServerState in lobby mode and, if it had left the
                        // lobby, restarts the lobby client that the earlier mode change stopped.
                        if ( !dedicatedServer )
                        {
                            stopServer = true;
                        }
                        else
                        {
                            // a game that left the lobby closed the lobby connection: listed again
                            bool lobbyLeft = CurrentGameRunMode != GameRunModes.lobby;
                            serverState = new ServerState(startupInfo.setup);
                            CurrentGameRunMode = GameRunModes.lobby;
                            if (internetServer && lobbyLeft)
                                lobbyClient.start(lobbyServerAdress, lobbyServerPort);
                            sendLobbyPlayerAmount();
                        }
                    }
                }

                List<GameCommandHolder> listGameCommands = EmptyNewGameCommands();
                foreach (GameCommandHolder gameCommandHolder in listGameCommands)
                {
                    GameCommand gameCommand = gameCommandHolder.gameCommand;
                    Player clientSender = gameCommandHolder.sender;

                    // Commands from senders without a slot (negative player number) are dropped.
                    if ( serverState.GetPlayerNo( clientSender ) < 0 )
                    {
                        // ignore packet
                    }
                    else
                    {
                        // A host command goes through both handlers: host-only cases first, then
                        // the general ones.
                        if ( clientSender == serverState.GameHost )
                            handleNewGameCommand_FromHost(gameCommand, clientSender);

                        handleNewGameCommand(gameCommand, clientSender);
                    }
                }
            }

            // Closes the game server and lobby client before setting mode none and clearing
            // running, and clearing running releases a waiting startServer.
            server.disconnect();
            if (lobbyClient != null)
                lobbyClient.stop();

            CurrentGameRunMode = GameRunModes.none;
            running = false;
        }

        /// <summary>
        /// Once no player is still pending, collects every stored turn update except the host's own
        /// and sends them to the host in one command_ToGamehostDoCalculations; otherwise it waits
        /// for later updates. It is also called after a disconnect, because the removed player may
        /// have been the last one pending.
        /// </summary>
        void handleEndTurnParameters()
        {
            // if all have written that they are waiting for an response
            if (serverState.CheckWaitingForTurnUpdatesPlayers().Count <= 0)
            {
                List<command_ClientEndTurnData> updateList = new List<command_ClientEndTurnData>();
                foreach (object obj in serverState.getPlayerTurnUpdates())
                {
                    command_ClientEndTurnData endTurnData = (command_ClientEndTurnData)obj;
                    if (endTurnData.playerNo != serverState.GetPlayerNo(serverState.GameHost))
                        updateList.Add(endTurnData);
                }

                server.sendCommand(new command_ToGamehostDoCalculations(updateList), serverState.GameHost);
            }
            else
            {
                // ignore, and wait for other packet to come in
            }
        }

        void handleNewGameCommand(GameCommand gameCommand, Player player)
        {
            switch (gameCommand.GameCommandType)
            {
                case GameCommandTypes.ClientEndTurnData:
                    command_ClientEndTurnData endTurnData = gameCommand as command_ClientEndTurnData;
                    // The player number comes from the sender's slot and overwrites whatever the
                    // client put in the command.
                    endTurnData.playerNo = serverState.GetPlayerNo(player);
                    serverState.setTurnUpdate(endTurnData.playerNo, endTurnData);

                    handleEndTurnParameters();

                    break;
                case GameCommandTypes.gameChat:
                    {
                        command_GameChat gameChat = gameCommand as command_GameChat;
                        gameChat.fromPlayer = serverState.GetPlayerNo(player);
                        // A negative toPlayer broadcasts to every player, 0 to MaxPlayers-1 goes
                        // to that slot's player if the slot is occupied, and larger values are
                        // dropped. With MaxPlayers 4, toPlayer 2 reaches slot 2 and toPlayer 7
                        // reaches nobody.
                        if (gameChat.toPlayer < 0)
                        {
                            serverBroadcast(gameChat);
                        }
                        else if (gameChat.toPlayer < serverState.MaxPlayers)
                        {
                            PlayerSlot toSlot = serverState.getPlayerSlot(gameChat.toPlayer);
                            Player toPlayer = toSlot != null ? toSlot.Player : null;
                            if (toPlayer != null)
                                server.sendCommand(gameChat, toPlayer);
                        }
                        break;
                    }
                case GameCommandTypes.updatePlayerInfo:
                    {
                        command_updatePlayerInfo command = gameCommand as command_updatePlayerInfo;
                        // Non-host players may only update their own slot; the host may update any
                        // slot.
                        if (player != serverState.GameHost)
                        {
                            int playerNo = serverState.GetPlayerNo(player);
                            if (playerNo != command.playerNo)
                                return; //ignore
                        }
                        // The update is broadcast before the slot changes. An AI flag on an open
                        // slot adds an AI there, an open flag on a non-AI update empties the slot,
                        // and the lobby count is refreshed after either.
                        serverBroadcast(gameCommand);

                        command_updatePlayerInfo updatePlayerInfo = gameCommand as command_updatePlayerInfo;
                        PlayerSlot clientData = serverState.getPlayerSlot(updatePlayerInfo.playerNo);
                        if (clientData != null)
                        {
                            if (updatePlayerInfo.AI)
                            {
                                if (clientData.Open)
                                {
                                    serverState.AddAI(updatePlayerInfo.playerNo);
                                    sendLobbyPlayerAmount();
                                }
                            }
                            else if (updatePlayerInfo.open)
                            {
                                serverState.RemovePlayer(updatePlayerInfo.playerNo);
                                sendLobbyPlayerAmount();
                            }
                            clientData.LastPlayerUpdate = command;
                        }
                    }
                    break;
                case GameCommandTypes.requestColorChange:


                    // Colour requests go only to the host, and a non-host request is stamped with
                    // the sender's slot. The host answers with a colorChange, which
                    // handleNewGameCommand_FromHost forwards to the clients.
                    if (player != serverState.GameHost)
                        ((command_RequestColorChange)gameCommand).playerNo = serverState.GetPlayerNo( player );

                    server.sendCommand(gameCommand, serverState.GameHost);
                       
                    break;
                case GameCommandTypes.disconnectPlayer:
                    break;
            }
        }

        void handleNewGameCommand_FromHost(GameCommand gameCommand, Player player)
        {
            switch (gameCommand.GameCommandType)
            {
                case GameCommandTypes.requestStartGame:

                    // A start request is accepted only in lobby mode, so repeated requests are
                    // ignored once loading has begun.
                    if (CurrentGameRunMode != GameRunModes.lobby)
                        return; // ignore

                    // Leaving lobby through the setter stops the lobby client. The request is then
                    // echoed to the host, and the other clients are told to wait.
                    CurrentGameRunMode = GameRunModes.gameHostLoading;

                    hostStartGameCommand = gameCommand; // save request in case host quits
                    server.sendCommand(gameCommand, serverState.GameHost);

                    // tell all but host to wait for host to load game
                    serverBroadcastToClients(new command_WaitForGameHostStartGameLoadDone());

                    CurrentGameRunMode = GameRunModes.gameHostLoading;
                    break;
                case GameCommandTypes.hostStartGameLoadDone:
                    {

                        // Load done moves the session to running and is forwarded to every client
                        // except the host.
                        CurrentGameRunMode = GameRunModes.running;
                        
                        PolluxNet.Gamelevel.Turnbased.Commands.command_HostStartGameLoadDone hostStartGameLoadDone = (PolluxNet.Gamelevel.Turnbased.Commands.command_HostStartGameLoadDone)gameCommand;
                        serverBroadcastToClients(hostStartGameLoadDone);

                        break;
                    }
                case GameCommandTypes.GamehostCalculations:
                    serverBroadcastToClients(gameCommand);
                    break;
                case (GameCommandTypes.colorChange):

                    serverBroadcastToClients(gameCommand);
                    break;
                case (GameCommandTypes.hostStartGameLoad):

                    break;
            }
        }

        void handleNewConnectedClient(Player player)
        {
            // Players joining outside lobby mode are closed at once without getting a slot.
            if (CurrentGameRunMode != GameRunModes.lobby)
            {
                server.closeClient(player);
                return;
            }

            // addPlayer returns the assigned slot, or a negative number when none is free; in that
            // case the client is sent command_GameConnectionClose.
            int playerNo = serverState.addPlayer(player);
            if (playerNo >= 0)
            {
                server.sendCommand(new command_ConnectOK(playerNo, serverState.ServerSetup), player); // first tell what slot id the new client has

                if (lobbyClient != null)
                {
                    sendLobbyPlayerAmount();
                }

                List<object> sendToNewClientList = serverState.getAllClientInfoUpdates();

                foreach (object obj in sendToNewClientList) // sends player names to new client
                {
                    // Null entries in the replayed list are skipped rather than sent.
                    if (obj == null)
                        continue;

                    server.sendCommand((GameCommand)obj, player);
                }
            }
            else
            {
                server.sendCommand(new command_GameConnectionClose(), player);
            }
        }

        /// <summary>
        /// Reports humans plus AI players, so AI slots count toward the number sent to the lobby.
        /// </summary>
        void sendLobbyPlayerAmount()
        {
            if (lobbyClient != null)
            {
                lobbyClient.updateConnectedPlayers(serverState.PlayerAmount + serverState.AIAmount);
            }
        }

        void handleNewClientDisconnected(Player player)
        {
            // Host status and player number are read before RemovePlayer changes the slots.
            bool gamehostPlayerQuit = player == serverState.GameHost;
            int playerNo = serverState.GetPlayerNo(player);
            serverState.RemovePlayer(player);

            sendLobbyPlayerAmount();
            command_DisconnectPlayerNo disconnectNotify = new command_DisconnectPlayerNo(playerNo);
            // The disconnect notice goes to the current host, which after RemovePlayer may be a
            // different player than before.
            if (serverState.GameHost != null)
            {
                server.sendCommand(disconnectNotify, serverState.GameHost);
                handleEndTurnParameters();
            }

            // If the host quit while the game was loading, the saved start request is re-sent to
            // the new host so loading can restart there.
            if ( gamehostPlayerQuit && serverState.PlayerAmount > 0 )
            {
                if (CurrentGameRunMode == GameRunModes.gameHostLoading)
                {
                    Debug.Assert(hostStartGameCommand != null);
                    // let host re-inet the game
                    server.sendCommand(hostStartGameCommand, serverState.GameHost);
                }
            }
        }

        /// <summary>
        /// Sends to every player in the broadcast list, host included; serverBroadcastToClients
        /// below uses the list without the host.
        /// </summary>
        void serverBroadcast(NetCommand command)
        {
            foreach (Player player in serverState.getBroadcastList())
            {
                // send stuff
                server.sendCommand(command, player);
            }
        }

        void serverBroadcastToClients(NetCommand command)
        {
            foreach (Player player in serverState.getBroadcastListWithoutGameHost())
            {
                // send stuff
                server.sendCommand(command, player);
            }
        }

        void closeLobbyConnection()
        {
            if (lobbyClient != null)
            {
                lobbyClient.stop();
            }
        }

        #region internet GameServer Info

        #endregion
        #endregion
    }
}
