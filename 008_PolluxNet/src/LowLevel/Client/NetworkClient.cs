/*
 * Opens an IPv4 TCP socket to the given addresses and port and wraps it in a Connection.
 * Socket.Connect tries the addresses in order until one accepts. Any exception is rethrown as
 * ConnectFailedException, so callers catch one type.
 */
using System;

using PolluxNet.LowLevel.Common;

using System.Net.Sockets;
using System.Net;

namespace PolluxNet.LowLevel.Client
{
    public class NetworkClient
    {
        private NetworkClient()
        { 
        }


        public static Connection Connect(IPAddress[] IPs, ushort port)
        {
            try
            {
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(IPs, port);

                return new Connection(socket);
            }
            catch (Exception e)
            {
                throw new ConnectFailedException(e);
            }
        }
    }

    ///<summary>Exception that will be thrown when client cannot connect to server</summary>
    public class ConnectFailedException : Exception
    {
        /// <summary>
        /// The cause is kept only in this private field and is not passed to the base constructor,
        /// so InnerException stays null.
        /// </summary>
        private Exception ex = null;
        public ConnectFailedException(Exception creatingException)
        {
            this.ex = creatingException;
        }
    }

}
