/*
 * Owns the lobby browser and the server and client network handlers, and turns their callbacks
 * into game events through the thread-safe raise on GameEventsManager. Both the game-exit and
 * return-to-main-menu events go to one handler: exit closes the client and the server, while
 * returning to the menu closes only the client. The constructor also reads the local host name and
 * keeps the first non-loopback IPv4 address it finds.
 */
using System.Collections.Generic;
using PolluxNet.Gamelevel;
using PolluxNet.Gamelevel.Lobby;
using PolluxNet.Gamelevel.Turnbased.Server;
using PolluxNet.Gamelevel.Turnbased;
using PolluxNet.Gamelevel.Commands;
using LostEmpire.Network.PlayerCommands;
using System.Net;
using System.Net.Sockets;

namespace LostEmpire.Network
{
    class NetworkManager
    {
        //1024-49151 are registered LServ port for mainlobby
        public const string lobbyServerAdress = "mainlobby.example";
        public const ushort lobbyServerPort = 3700;
        public PlayerCommandsManager playerCommandsManager;
        private string localHostName;
        private IPHostEntry localIPhostentry;
        private bool hasIP;
        private string IP;      
        
        public NetworkHandlerServer networkHandlerServer = new NetworkHandlerServer();
        public NetworkHandlerClient networkHandlerClient = new NetworkHandlerClient();
        public LobbyBrowser lobbyBrowser = new LobbyBrowser(Program.programVersion, Program.programAssemblyName);

        Queue<GameEvents> gameEventQueue = new Queue<GameEvents>();

        /// <summary>
        /// Handlers are attached here, so callbacks only reach the game once an instance has been
        /// built.
        /// </summary>
        public NetworkManager()
        {
            GameEventsManager.Instance.RegisterNoReset(GameEvents.game_toMainMenu, new GameEvent(gameEventManager_newGameEvent));
            GameEventsManager.Instance.RegisterNoReset(GameEvents.game_exit, new GameEvent(gameEventManager_newGameEvent));

            lobbyBrowser.connectFailed += new connectStatus(lobbyBrowser_connectFailed);
            lobbyBrowser.connectionLost += new connectStatus(lobbyBrowser_connectionLost);
            lobbyBrowser.serverListUpdate += new serverListUpdate(lobbyBrowser_serverListUpdate);
            networkHandlerClient.newGameCommand += new NetworkHandler.NewGameCommand(networkHandlerClient_newGameCommand);

            localHostName = Dns.GetHostName();
            localIPhostentry = Dns.GetHostEntry(localHostName);

            // hasIP becomes true for any non-loopback address while IPv4 is supported, even an
            // IPv6 one, yet IP is set only from an IPv4 address. So HasIP can be true while
            // LocalIP is null.
            hasIP = false;
            foreach (IPAddress nextAddress in localIPhostentry.AddressList)
            {
                if (Socket.SupportsIPv4 == true)
                {
                    if (!IPAddress.IsLoopback(nextAddress))
                    {
                        hasIP = true;
                        if (nextAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            // Keeps the first IPv4 address in the host entry's order; later ones
                            // are ignored.
                            if(IP == null)
                            IP = nextAddress.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null when no non-loopback IPv4 address was found, or when IPv4 is not supported.
        /// </summary>
        public string LocalIP
        {
            get
            {
                return IP;
            }
        }
        public string LocalHostName
        {
            get
            {
                return localHostName;
            }
        }
        public IPHostEntry LocalIPhostentry
        {
            get
            {
                return localIPhostentry;
            }
        }
        public bool HasIP
        {
            get
            {
                return hasIP;
            }
        }
        /// <summary>
        /// Each command the client receives is forwarded as a networkClient_CommandReceived event
        /// carrying the command as its data.
        /// </summary>
        void networkHandlerClient_newGameCommand(GameCommand gameCommand)
        {
            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.networkClient_CommandReceived, gameCommand);
        }

        /// <summary>
        /// The updated server list is passed on as the event's data.
        /// </summary>
        void lobbyBrowser_serverListUpdate(List<PolluxNet.Gamelevel.Lobby.Commands.ServerStatus> list)
        {
            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.lobbyBrowser_serverListUpdate, list);
        }

        void lobbyBrowser_connectionLost()
        {
            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.lobbyBrowser_ConnectionLost, null);
        }

        void lobbyBrowser_connectFailed()
        {
            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.lobbyBrowser_ConnectFailed, null);
        }

        
        /// <summary>
        /// Events other than the two registered ones are ignored.
        /// </summary>
        void gameEventManager_newGameEvent(GameEvents gameEvent, object data)
        {
            switch(gameEvent)
            {
                case GameEvents.game_exit:
                    disconnectClient();
                    disconnectServer();
                    break;
                case GameEvents.game_toMainMenu:
                    disconnectClient();
                    break;
            }
        }

        private void disconnectLobbyBrowser()
        {
            lobbyBrowser.close();
        }

        private void disconnectServer()
        {
            networkHandlerServer.disconnect();
        }

        private void disconnectClient()
        {
            networkHandlerClient.disconnect();
        }
    }
}
