/*
 * Wraps the low-level network server: it binds a port at construction, and once startServer runs,
 * each accepted Connection gets a new numeric ID, is stored in a shared list and is announced
 * through ClientConnected. Data and loss events from each connection are passed up keyed by that
 * ID, while sendData, getClientIP and closeClient look connections up by ID in the same list.
 * Every method that reads or changes the list after construction locks on it, since accept,
 * receive and caller threads all reach it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PolluxNet.LowLevel.Common;

namespace PolluxNet.HighLevel.Server
{
    /// <summary>
    /// ConnectionStatus serves both the connect and the loss event; only the client ID is passed.
    /// </summary>
    public delegate void ConnectionStatus(UInt32 clientID);
    public delegate void NewData(byte[] data, UInt32 clientID);

    public class PolluxServer
    {

        /// <summary>
        /// new client connected
        /// </summary>
        public event ConnectionStatus ClientConnected;
        /// <summary>
        /// client connection lost
        /// </summary>
        public event ConnectionStatus ClientConnectionLost;
        /// <summary>
        /// new data for a Client received
        /// </summary>
        public event NewData NewDataReceived;


        /// <summary>
        /// Cap on stored connections; newConnection shuts down any connection accepted beyond it.
        /// </summary>
        private int maxConnections;
        private List<Connection> connectionList;
        private PolluxNet.LowLevel.Server.NetworkServer server;

        /// <summary>
        /// Incremented before each assignment, so the first client gets 2 and the next 3; IDs are
        /// not reused and 0 is never handed out.
        /// </summary>
        private UInt32 clientID = 1;


        public PolluxServer(int maxConnections, UInt16 port)
        {
            this.maxConnections = maxConnections;

            // The capacity only presizes the list; the cap is enforced in newConnection.
            connectionList = new List<Connection>(maxConnections);

            server = new PolluxNet.LowLevel.Server.NetworkServer();
            server.newConnection += new LowLevel.Server.NewConnection(newConnection);
            try
            {
                server.connectionLost += new LowLevel.Server.ConnectionLost(serverSocketLost);
                // Binds the port; any failure here is logged and rethrown as
                // StartServerFailedException, so construction fails.
                server.serverSetup(port);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Failed to start server");
                Console.Error.WriteLine(e.StackTrace);
                throw new StartServerFailedException(e);
            }
        }

        /// <summary>
        /// the ip of the client which has the same ID das the one passed in
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <returns>returns the IP of the client identified by clientID</returns>
        public string getClientIP(uint clientID)
        {
            lock (connectionList)
            {
                foreach (Connection con in connectionList)
                {
                    if (clientID == con.ConnectionID)
                    {
                        return con.getRemoteIP();
                    }

                }
            }
            // A missing ID, for example one already closed, gives null.
            return null;
        }
        /// <summary>
        /// sends data to a client
        /// </summary>
        /// <param name="data">The data, which should be sent.</param>
        /// <param name="clientID">The client ID, which has the receive socket.</param>
        public void sendData(byte[] data, uint clientID)
        {
            lock (connectionList)
            {
                foreach (Connection con in connectionList)
                {
                    // ID 0 sends to every stored connection; any other ID sends to the first match
                    // and stops, and an unknown ID sends nothing.
                    if (clientID == 0)
                    {
                        con.sendData(data);
                    }
                    else
                    {
                        if (con.ConnectionID == clientID)
                        {
                            con.sendData(data);
                            break;
                        }
                    }
                    
                }
            }
                
        }
        public void startServer()
        {
            server.startServer();
        }
        public void stopServer()
        {
            // Stops accepting first, then closes every stored connection and empties the list;
            // this method raises no ClientConnectionLost itself.
            server.stopServer();
            lock (connectionList)
            {
                foreach (Connection con in connectionList)
                {
                    con.CloseConnection();
                }
                connectionList.Clear();
            }
            
        }
        private void serverSocketLost(Exception reason)
        {
            // Only logs; the upper layers receive no event for a lost listening socket.
            Console.Error.WriteLine("Server socket lost");
        }
        private void newConnection(Connection con)
        {
            lock (connectionList)
            {
                // Example: with maxConnections 9, a tenth simultaneous connection is shut down
                // without an ID or any event.
                if (connectionList.Count < maxConnections)
                {
                    // The ID and handlers are set before ClientConnected is raised and before
                    // startConnection, so listeners know the ID before the connection is started.
                    con.connectionLost += new con_Status(connectionLost);
                    con.dataReceived += new con_DataReceived(dataReceived);

                    clientID++;
                    con.ConnectionID = clientID;

                    connectionList.Add(con);

                    if (ClientConnected != null)
                    {
                        ClientConnected(clientID);
                    }
                    con.startConnection();
                }
                else
                {
                    con.shutdown(); // never started: no sender thread would close it
                }
            }
            
        }
        private void dataReceived(byte[] data, uint connectionID)
        {
            if (NewDataReceived != null)
            {
                NewDataReceived(data, connectionID);
            }
        }
        private void connectionLost(UInt32 clientID)
        {
            // Only the first matching entry is removed, and the event fires only if one was, so a
            // connection already removed by closeClient or stopServer is not reported again.
            bool removed = false;
            lock (connectionList)
            {
                for (int i = 0; i < connectionList.Count; i++)
                {
                    if (connectionList[i].ConnectionID == clientID)
                    {
                        connectionList.RemoveAt(i);
                        removed = true;
                        break;
                    }
                }
            }            
            // told outside the lock: the listeners take their own locks and call back into sendData/closeClient
            if (removed && ClientConnectionLost != null)
            {
                ClientConnectionLost(clientID);
            }
        }
        /// <summary>
        /// closes a client
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        public void closeClient(UInt32 clientID)
        {
            lock(connectionList)
            {
                for (int i = 0; i < connectionList.Count; i++)
                {
                    if (connectionList[i].ConnectionID == clientID)
                    {
                        // Closes and removes the connection without raising ClientConnectionLost;
                        // an unknown ID is ignored.
                        connectionList[i].CloseConnection();
                        connectionList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
    }
}
