/*
 * Holds the listening port and the number of allowed connections for the server side.
 */
namespace PolluxNet.CommandLevel.Server
{
    public class ServerConnectInfo
    {
        public int allowedConnections;
        public ushort port;

        public ServerConnectInfo(int allowedConnections, ushort port)
        {
            this.allowedConnections = allowedConnections;
            this.port = port;
        }
    }
}
