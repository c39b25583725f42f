/*
 * Holds the host name and port that NetConnecterClient.Connect dials.
 */
namespace PolluxNet.CommandLevel.Client
{
    public class ClientConnectInfo
    {
        public string host;
        public ushort port;

        public ClientConnectInfo(string host, ushort port)
        {
            this.host = host;
            this.port = port;
        }
    }
}
