/*
 * Client side of a connection: resolves a host name, opens a Connection to it and relays its
 * received data and connection-lost events to subscribers. A connected flag gates both connect and
 * send. It is set after the connection starts and cleared by disconnect or by the connection-lost
 * event, after which send does nothing.
 */
using System.Diagnostics;

using PolluxNet.LowLevel.Common;
using PolluxNet.LowLevel.Client;

namespace PolluxNet.HighLevel.Client
{
    public class PolluxClient
    {
        bool connected = false;

        Connection connection;

        #region events
        //events
        public event connection_Status connectionLost;
        public event connection_newData dataReceived;
        #endregion

        #region connect / disconnect

        public void connect(string host, ushort port)
        {
            if (!connected)
            {
                System.Net.IPAddress[] ips = null;
                try
                {
                    ips = System.Net.Dns.GetHostAddresses(host);
                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    // Only a failed host lookup becomes ConnectFailedException; any other socket
                    // error is rethrown unchanged.
                    if (ex.ErrorCode == 11001) // Host not found
                    {
                        throw new ConnectFailedException(ex);
                    }
                    throw;
                }

                connection = NetworkClient.Connect(ips, port);
                connection.connectionLost += new PolluxNet.LowLevel.Common.con_Status(lostConnection);
                connection.dataReceived += new con_DataReceived(newDataReceived);
                connection.startConnection();

                // Set last, so if resolving or connecting throws, the flag stays false and connect
                // can be called again.
                connected = true;
            }
        }

        public void disconnect()
        {
            try
            {
                if (connection != null)
                    connection.CloseConnection();
            }
            finally
            {
                // The flag is cleared in finally, so it drops even if CloseConnection throws.
                connected = false;
            }
        }
        #endregion

        /// <summary>
        /// The connection ID is dropped, since subscribers only receive the payload.
        /// </summary>
        void newDataReceived(byte[] data, uint connectionID)
        {
            if (dataReceived != null)
            {
                dataReceived(data);
            }
        }

        void lostConnection(uint connectionID)
        {
            connected = false;
            if (connectionLost != null)
            {
                connectionLost();
            }
        }

        #region send
        public void send(byte[] data)
        {
            if (connected)
            {
                try
                {
                    connection.sendData(data);
                }
                catch
                {
                    // Send failures are swallowed after a debug assert, and the connection-lost
                    // event is left to clear the connected flag.
                    Debug.Assert(false);
                    // connection lost should come on next update
                }
            }
        }
        #endregion
    }
}
