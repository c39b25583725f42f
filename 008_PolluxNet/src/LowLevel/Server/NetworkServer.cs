using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using PolluxNet.LowLevel.Common;
namespace PolluxNet.LowLevel.Server
{
    public delegate void NewConnection(Connection con);
    public delegate void ConnectionLost(Exception reason);

    /// <summary>
    /// Listens on TCP and hands every accepted socket to newConnection from a background thread.
    /// </summary>
    public class NetworkServer
    {



        private bool serverRunning = false;
        private Socket serverSocket;

        /// <summary>
        /// the trigger which fires while a new connection is accepted
        /// </summary>
        public event NewConnection newConnection;


        /// <summary>
        /// the trigger which fires while the connection has an error
        /// </summary>
        public event ConnectionLost connectionLost;

        /// <summary>
        /// setup the server with the communication port
        /// </summary>
        /// <param name="port">The port.</param>
        public void serverSetup(UInt16 port)
        {
            try
            {
                // IPv4 only, bound to every local address.
                serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPEndPoint serverEndPoint = new IPEndPoint(IPAddress.Any, port);
                serverSocket.Bind(serverEndPoint);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// starts the server
        /// </summary>
        public void startServer()
        {
            // Does nothing if serverSetup did not create a socket or the server is already
            // running.
            if (serverSocket != null && !serverRunning)
            {
                serverRunning = true;
                // listening before this returns: the host joins its own server right after starting it
                serverSocket.Listen(2);
                ThreadStart delStartAcceptLoop = new ThreadStart(acceptLoop);
                Thread threadAcceptLoop = new Thread(delStartAcceptLoop);
                threadAcceptLoop.IsBackground = true;
                threadAcceptLoop.Start();
            }

        }

        /// <summary>
        /// stops the server
        /// </summary>
        public void stopServer()
        {
            // Cleared before the socket is closed so the accept loop does not go on.
            serverRunning = false;
            KillServer();
        }

        /// <summary>
        /// Kills the server.
        /// </summary>
        private void KillServer()
        {
            if (serverSocket != null)
            {
                try
                {
                    try
                    {
                        // Failures here are only logged; the finally still closes the socket.
                        serverSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch (Exception e) 
                    {
                        Console.Error.WriteLine("Failed stopping server");
                    }
                }
                finally
                {
                    serverSocket.Close();
                }
            }
        }

        /// <summary>
        /// the loop for accepting new clients
        /// </summary>
        private void acceptLoop()
        {
            serverRunning = true;
            //Accept connections
            try
            {
                while (serverRunning)
                {
                    //Create a new socket and accept connections on it, create a connection and pass
                    //it to the user
                    Socket clientSocket = null;
                    clientSocket = serverSocket.Accept();
                    Connection newConnection = new Connection(clientSocket);
                    // With no subscriber the socket is shut down instead of left open.
                    if (this.newConnection != null)
                        this.newConnection(newConnection);
                    else newConnection.shutdown();
                }
            }
            catch (SocketException e)
            {
                //connection may be aborted by main thread, maybe port is in use
                ConnectionProblems(e);
            }
            catch (ObjectDisposedException e)
            {
                //Socket is closed when main thread aborts this one, shouldn't need to handle here
            }
            catch (InvalidOperationException e)
            {
                ConnectionProblems(e);
            }
            finally
            {
                // The listening socket is closed however the loop ends.
                KillServer();
            }
        }
        /// <summary>
        /// notify thet the connection has a serios error
        /// </summary>
        /// <param name="reason">The reason why connection lost</param>
        private void ConnectionProblems(Exception reason)
        {
            if (connectionLost != null) connectionLost(reason);
        }
    }




    


}
