/*
 * Settings for starting a game server. The first constructor is for local play: internetMode is
 * false, lobbyIP stays null and lobbyPort stays 0. The second sets internetMode and stores the
 * lobby server's address and port. Both constructors leave killServerIfRunning false, so a caller
 * must set it to request that.
 */
namespace PolluxNet.Gamelevel.Turnbased.Server
{
    public class ServerStartupInfo
    {
        public bool killServerIfRunning = false;

        public bool internetMode;
        public ushort port;
        public string name;
        public ServerSetup setup;
        public string lobbyIP;
        public ushort lobbyPort;

        public ServerStartupInfo(string name, ushort port, ServerSetup setup)
        {
            killServerIfRunning = false;
            this.name = name;
            this.port = port;
            this.setup = setup;
            internetMode = false;
        }

        public ServerStartupInfo(string name, ushort port, ServerSetup setup, string lobbyServerAdress, ushort lobbyServerPort)
        {
            killServerIfRunning = false;
            this.name = name;
            this.port = port;
            this.setup = setup;
            internetMode = true;
            lobbyIP = lobbyServerAdress;
            lobbyPort = lobbyServerPort;
        }
    }
}
