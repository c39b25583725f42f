using System;
using System.Collections.Generic;
using System.Linq;
using PolluxNet.HighLevel.Server;
using System.Threading;
using PolluxNet.CommandLevel.Command;

using PolluxNet.CommandLevel.Command.Commands;
using System.Runtime.Serialization;

namespace PolluxNet.CommandLevel.Server
{
    /// <summary>
    /// Sits between PolluxServer's raw bytes and the game: decodes commands on one worker thread,
    /// runs the connect handshake and passes on other commands only from clients in running state.
    /// </summary>
    public class NetConnectorServer : INetConnectorServer
    {

        //the list of clientinformations
        private Dictionary<UInt32, ClientInfo> connectedClients;
        //the softwareinformation of this software
        private SoftwareID softwareID;
        //the server which provides low level data transfer
        private PolluxServer server;
        //the information which is needed for starting the server
        private ServerConnectInfo connectInfo;
        //the current state of this server
        private ServerNetStates currentState;
        //the received data which waits for processing
        private Queue<dataQueueContainer> dataQueue;
        //the thread which processes the received data
        private Thread thread;

        
        //the command serializer to get byte[] out of commands and vice versa
        private PolluxNet.CommandLevel.Command.NetCommandSerializer commandSerializer = new PolluxNet.CommandLevel.Command.NetCommandSerializer();




        //while a command is received, this event is fired
        public delegate void CommandReceived(NetCommand command, UInt32 clientID);
        public event CommandReceived ConnectionCommandReceived;
        //while a client is connected, this event fires
        public delegate void ConnectionStatus(UInt32 clientID);
        public event ConnectionStatus ConnectionClientConnected;
        //while illegal data is received from a client, this event fires
        public event ConnectionStatus ConnectionIllegalDataReceived;
        //while a cammand arrives which is not in order with the current state, this event fires
        public event CommandReceived ConnectionWrongCommandReceived;
        //while a client closed the connection, this event fires
        public event ConnectionStatus ConnectionClientClosedConnection;


        /// <summary>
        /// the constructor to get all information which are necesary for this object to work
        /// </summary>
        /// <param name="softwareID">this software information</param>
        /// <param name="connectInfo">the port where the server listens and the allowed number of clients</param>
        public NetConnectorServer(SoftwareID softwareID, ServerConnectInfo connectInfo)
        {
            this.softwareID = softwareID;
            this.connectInfo = connectInfo;
            this.commandSerializer = new NetCommandSerializer();
            // Five sockets beyond the limit are accepted so surplus clients can still be answered
            // serverfull during the handshake, e.g. allowedConnections 4 gives 9 sockets.
            server = new PolluxServer(connectInfo.allowedConnections + 5, connectInfo.port);
            server.ClientConnected += new PolluxNet.HighLevel.Server.ConnectionStatus(server_ClientConnected);
            server.ClientConnectionLost += new PolluxNet.HighLevel.Server.ConnectionStatus(server_ClientConnectionLost);
            server.NewDataReceived += new NewData(server_NewDataReceived);
            connectedClients = new Dictionary<uint, ClientInfo>();
            dataQueue = new Queue<dataQueueContainer>();
            // Stays closed until start(), so sendCommand drops everything before then.
            currentState = ServerNetStates.closed;
        }

       
        /// <summary>
        /// start this object (net server)
        /// </summary>
        public void start()
        {
            currentState = ServerNetStates.starting;
            // The worker starts before the socket listens, so data from the first clients is
            // already consumed.
            thread = new Thread(new ThreadStart(this.threadDataReceivedLoop));
            thread.IsBackground = true;
            thread.Name = "NetConnectorServer";
            thread.Start();
            server.startServer();
            // Connect commands are only accepted once this state is reached.
            currentState = ServerNetStates.accept;
        }


        /// <summary>
        /// the client IP of a client which you want to get
        /// </summary>
        /// <param name="clientID">the id of the client, go get IP from</param>
        /// <returns>returns he IP from the client which matches to the clientID passed in</returns>
        public string getClientIP(uint clientID)
        {
            // Null when no connection has this ID.
            return server.getClientIP(clientID);
        }
        /// <summary>
        /// stops this object (net server)
        /// </summary>
        public void stop()
        {
            // Close notices go out first, because stopServer closes every connection.
            disconnectAllClients();
            server.stopServer();
            currentState = ServerNetStates.closed;
        }
        /// <summary>
        /// sends a message to a client.<para/>
        /// the command is only sent if the client is registered and in running state.
        /// </summary>
        /// <param name="clientID">the id of the client who should receive the command</param>
        /// <param name="command">the command which should be send</param>
        public void sendCommand(UInt32 clientID, NetCommand command)
        {
            // Dropped without notice while the server is closed.
            if (currentState == ServerNetStates.closed)
                return;

            ClientInfo clientInfo = null;
            lock (connectedClients)
            {
                if (connectedClients.ContainsKey(clientID))
                {
                    clientInfo = connectedClients[clientID];
                }
            }

            if (clientInfo != null)
            {
                // Only running clients get game commands; handshake answers go through
                // sendCommandWithoutStateTest instead.
                if (clientInfo.CurrentState == ClientNetStates.running)
                {
                    Byte[] data = commandSerializer.serialize(command);
                    server.sendData(data, clientID);
                }
            }
        }

        /// <summary>
        /// Sends the command without state test.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <param name="command">The command.</param>
        private void sendCommandWithoutStateTest(UInt32 clientID, NetCommand command)
        {
            ClientInfo clientInfo;
            lock (connectedClients)
            {
                if (connectedClients.ContainsKey(clientID))
                {
                    clientInfo = connectedClients[clientID];
                    // Sent while the connectedClients lock is held, so the client cannot be
                    // removed in between.
                    sendCommandWithoutStateTest(clientID, command, clientInfo);
                }
                
            }
        }

        /// <summary>
        /// Sends the command without state test.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <param name="command">The command.</param>
        /// <param name="clientInfo">The client info.</param>
        private void sendCommandWithoutStateTest(UInt32 clientID, NetCommand command, ClientInfo clientInfo)
        {
            // Anything but stopped is accepted, so answers still reach clients that are
            // connecting.
            if (clientInfo.CurrentState != ClientNetStates.stopped)
            {

                Byte[] data = commandSerializer.serialize(command);
                server.sendData(data, clientID);
            }
        }

        /// <summary>
        /// closes the connection to a client.<para/>
        /// before closing the connection to a client, a close message is sent to the client
        /// </summary>
        /// <param name="clientID">the id of the client whore connection should be closed</param>
        public void CloseClient(UInt32 clientID)
        {
            lock (connectedClients)
            {
                CloseClientNoConnectedClientsLock(clientID);
            }                
        }
        /// <summary>
        /// closes the connection to a client.<para/>
        /// Shouldn't be called outside this object, because the Lock is outside
        /// before closing the connection to a client, a close message is sent to the client
        /// </summary>
        /// <param name="clientID">the id of the client whore connection should be closed</param>
        public void CloseClientNoConnectedClientsLock(UInt32 clientID)
        {
            NetCommand comClose = new CommandClose();
            // Must come before Remove: the send looks the client up in connectedClients.
            sendCommandWithoutStateTest(clientID, comClose);
            connectedClients.Remove(clientID);
            server.closeClient(clientID);
        }

        /// <summary>
        /// Disconnects all clients. 
        /// </summary>
        private void disconnectAllClients()
        {
            lock (connectedClients)
            {
                // Nothing is removed inside the loop, since changing the dictionary while
                // iterating it throws; Clear follows afterwards.
                foreach (uint clientID in connectedClients.Keys)
                {
                    NetCommand comClose = new CommandClose();
                    sendCommandWithoutStateTest(clientID, comClose);
                    server.closeClient(clientID);
                }
                connectedClients.Clear();
            }
        }

        /// <summary>
        /// A loop that waits until data is received and forwards it to netcommandReceived
        /// </summary>
        private void threadDataReceivedLoop()
        {

            // Consumes the queue filled by server_NewDataReceived; waits only when it is empty and
            // is woken by its Pulse.
            Boolean stopped = false;
            while (!stopped)
            {
                byte[] data;
                dataQueueContainer datacontainer;
                lock (dataQueue)
                {
                    if (dataQueue.Count == 0)
                        System.Threading.Monitor.Wait(dataQueue);
                    // Checked after waking so the loop ends instead of dequeuing once the server
                    // is closed.
                    if (currentState == ServerNetStates.closed)
                        break;

                    datacontainer = dataQueue.Dequeue();
                    data = datacontainer.data;

                }

                // Deserialized outside the queue lock so the receive path can keep enqueuing
                // meanwhile.
                NetCommand command = null;
                try
                {
                    command = commandSerializer.deserialize(data);
                }
                catch (SerializationException e)
                {
                    // Undecodable bytes are reported as illegal data; command stays null, so
                    // nothing is passed on.
                    NotifyIllegalDataReceived(datacontainer.clientID);
                }


                if (command != null)
                    netCommandReceived(command, datacontainer.clientID);
            }
            // Data left over after the loop ends is discarded.
            dataQueue.Clear();
        }

        /// <summary>
        /// Handles the NewDataReceived event of the server control.
        /// it adds the new data to the dataQueue and fires the trigger
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="clientID">The client ID.</param>
        void server_NewDataReceived(byte[] data, uint clientID)
        {
            lock (dataQueue)
            {
                dataQueue.Enqueue(new dataQueueContainer(data, clientID));
                System.Threading.Monitor.Pulse(dataQueue);
            }
        }


        /// <summary>
        /// notifys the upper object (gui or gameserver[in server case])
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="clientID">The client ID.</param>
        void netCommandReceived(NetCommand command, uint clientID)
        {
            ClientInfo clientInfo;
            lock (connectedClients)
            {
                // Data from clients no longer registered (closed or timed out) is dropped.
                if (!connectedClients.ContainsKey(clientID))
                {
                    return;
                }
            }
            try
            {

                // Connect commands go to the handshake whatever the client state; all others need
                // running.
                switch (command.CommandType)
                {
                    case CommandTypes.connectCommand:
                        {
                            connectCommandReceived(command, clientID);
                            return;
                        }
                }

                clientInfo = getClientInfo(clientID);
                if (clientInfo.CurrentState == ClientNetStates.running)
                {
                    notifyCommandReceived(command, clientID);
                }
                else
                {
                    notifyWrongCommandReceived(command, clientID);
                }
            }
            catch (InvalidCastException e)
            {
                NotifyIllegalDataReceived(clientID);
            }
        }

        /// <summary>
        /// A connect command is handelt by the server.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="ClientID">The client ID.</param>
        private void connectCommandReceived(NetCommand command, uint ClientID)
        {
            ConnectCommand conCommand = (ConnectCommand)command;
            switch (currentState)
            {
                case ServerNetStates.accept:
                    {
                        connectCommandReceivedInAcceptState(conCommand, ClientID);
                        break;
                    }
                case ServerNetStates.full:
                    {
                        connectCommandReceivedInFullState(conCommand, ClientID);
                        break;
                    }
                // In any other server state, such as starting or closed, connect commands count as
                // wrong.
                default:
                    {
                        notifyWrongCommandReceived(command, ClientID);
                        break;
                    }
            }

        }

        /// <summary>
        /// Connects the command received in accept state.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="clientID">The client ID.</param>
        private void connectCommandReceivedInAcceptState(ConnectCommand command, uint clientID)
        {
            switch (command.ConnectCommandType)
            {
                case ConnectCommandTypes.connect:
                    {
                        CommandConnecting com = (CommandConnecting)command;
                        ClientHasSentCommandConnecting(clientID, com);
                        break;
                    }
                case ConnectCommandTypes.close:
                    {
                        // A client's own close removes it and is reported as a disconnect.
                        CloseClient(clientID);
                        notifyClientDisconnected(clientID);
                        break;
                    }
                default:
                    {
                        notifyWrongCommandReceived(command, clientID);
                        break;
                    }
            }
        }

        /// <summary>
        /// Clients the has sent command connecting.
        /// sets the client to running if the correct game is played ,or sends close.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <param name="con">The con.</param>
        private void ClientHasSentCommandConnecting(UInt32 clientID, CommandConnecting con)
        {
            CommandConnectionAnswer commandAnswer = null;
            // Checked in order: software GUID, then version, then free slots; each failure gets
            // its own answer.
            if (con.guid == softwareID.GUID)
            {
                if (con.version == softwareID.version)
                {
                    int runningClients;
                    lock (connectedClients)
                    {
                        // Only running clients count; connecting ones hold no slot. With
                        // allowedConnections 4 and 4 running, the next one gets serverfull.
                        runningClients = connectedClients.Values.Count(c => c.CurrentState == ClientNetStates.running);
                    }
                    if (runningClients >= connectInfo.allowedConnections)
                    {
                        // The full handler sends its own answer and closes the client, so the rest
                        // is skipped.
                        connectCommandReceivedInFullState(con, clientID);
                        return;
                    }
                    commandAnswer = new CommandConnectionAnswer(ConnectAnswer.connectOK);
                    ClientInfo clientInfo = getClientInfo(clientID);
                    // Set before the answer is sent; either state passes the send check.
                    clientInfo.CurrentState = ClientNetStates.running;
                }
                else
                {
                    commandAnswer = new CommandConnectionAnswer(ConnectAnswer.wrongVersion);
                }
            }
            else
            {
                commandAnswer = new CommandConnectionAnswer(ConnectAnswer.wrongServerType);
            }
            // Sent before any close so the client learns why it is dropped.
            sendCommandWithoutStateTest(clientID, commandAnswer);

            if (commandAnswer.Answer != ConnectAnswer.connectOK)
            {
                //close connection
                CloseClient(clientID);
            }
            else
                notifyClientConnected(clientID); // after the answer, so the game's first command follows it
        }


        /// <summary>
        /// Clients the close.
        /// it sets the client to stopped and closes the socket connection to it
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        private void ClientClose(uint clientID)
        {
            ClientInfo clientInfo = getClientInfo(clientID);

            clientInfo.CurrentState = ClientNetStates.stopped;

            server.closeClient(clientID);
        }

        /// <summary>
        /// Connects the command received in full state.
        /// sends an server is full message and closes it.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="clientID">The client ID.</param>
        private void connectCommandReceivedInFullState(ConnectCommand command, uint clientID)
        {
            // The serverfull answer goes out before the socket is closed.
            CommandConnectionAnswer commandAnswer = new CommandConnectionAnswer(ConnectAnswer.serverfull);

            sendCommandWithoutStateTest(clientID, commandAnswer);
            CloseClient(clientID);
        }



        /// <summary>
        /// Gets the client info.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <returns>the client info with the client id passed in</returns>
        private ClientInfo getClientInfo(UInt32 clientID)
        {
            // Null when the client is not registered.
            lock (connectedClients)
            {
                if (connectedClients.ContainsKey(clientID))
                {
                    return connectedClients[clientID];
                }
                return null;
            }
        }





        /// <summary>
        /// Handles the ClientConnectionLost event of the server control.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        void server_ClientConnectionLost(uint clientID)
        {
            // Only clients still registered are reported; ones already removed by CloseClient are
            // not reported again here.
            ClientInfo clientInfo = getClientInfo(clientID);
            if (clientInfo != null)
            {
                lock (connectedClients)
                {
                    connectedClients.Remove(clientID);
                }
                notifyClientDisconnected(clientID);
            }
        }


        /// <summary>
        /// Handles the ClientConnected event of the server control.
        /// creates a client infomration object and saves it.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        void server_ClientConnected(uint clientID)
        {
            ClientInfo newClientInfo = new ClientInfo(clientID, clientConnectTimeOutCallback);
            // Setting connecting starts the 20-second handshake timer.
            newClientInfo.CurrentState = ClientNetStates.connecting;
            lock (connectedClients)
            {
                connectedClients.Add(clientID, newClientInfo);
            }
        }

        /// <summary>
        /// the callback for a connection timeout (connectingstate)
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        private void clientConnectTimeOutCallback(uint clientID)
        {
            // Runs on the timer thread. The timer has already set stopped, so no close notice is
            // sent; only the registration and socket are dropped.
            CloseClient(clientID);
        }

        /// <summary>
        /// notify upper level about new message (in client running state)
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="clientID">The client ID.</param>
        private void notifyCommandReceived(NetCommand command, uint clientID)
        {
            // Raised on the data worker thread.
            if (ConnectionCommandReceived != null)
            {
                ConnectionCommandReceived(command, clientID);
            }
        }
        /// <summary>
        /// notifies upper level about message at wrong state
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="clientID">The client ID.</param>
        private void notifyWrongCommandReceived(NetCommand command, uint clientID)
        {
            if (ConnectionWrongCommandReceived != null)
            {
                ConnectionWrongCommandReceived(command, clientID);
            }
        }
        /// <summary>
        /// notify uppder level about new client connection
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        private void notifyClientConnected(uint clientID)
        {
            if (ConnectionClientConnected != null)
            {
                ConnectionClientConnected(clientID);
            }
        }
        /// <summary>
        /// notify uppder level about disconnected client
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        private void notifyClientDisconnected(uint clientID)
        {
            if (ConnectionClientClosedConnection != null)
            {
                ConnectionClientClosedConnection(clientID);
            }
        }
        /// <summary>
        /// notifys the illegal data received.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        private void NotifyIllegalDataReceived(uint clientID)
        {
            if (ConnectionIllegalDataReceived != null)
            {
                ConnectionIllegalDataReceived(clientID);
            }
        }
    }
}
