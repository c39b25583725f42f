using System;
using PolluxNet;
using PolluxNet.CommandLevel.Client;
using PolluxNet.CommandLevel.Command;
using PolluxNet.Gamelevel.Turnbased;
using PolluxNet.Gamelevel;
using PolluxNet.Gamelevel.Commands;

namespace LostEmpire.Network
{
    /// <summary>
    /// NetworkHandler for client
    /// </summary>
    class NetworkHandlerClient : NetworkHandler
    {
        #region Variables

        /// <summary>
        /// Created once in the constructor and reused across every connect and disconnect.
        /// </summary>
        GameClient client;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for NetworkHandlerClient
        /// </summary>
        public NetworkHandlerClient()
        {

            // The name string must match the server's exactly, or the connection is refused; 5000
            // is passed through to GameClient unchanged.
            client = new GameClient(5000, "LostEmpire-ImmortalsB1", new GameClient.CommandReceived(client_commandReceived),
                                                                                                    new GameClient.ClientStatus(client_ConnectionLost),
                                                                                                    new GameClient.ClientStatus(client_ConnectionFailed),
                                                                                                    new GameClient.ClientStatus(client_ConnectionSucceded));
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Call back for network client connection lost
        /// </summary>
        void client_ConnectionLost()
        {
            //netmulti playing
            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.networkClient_ConnectionLost, null);
        }

        /// <summary>
        /// Callback for network client connection failed
        /// </summary>
        void client_ConnectionFailed()
        {
            //netmulti playing
            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.networkClient_ConnectionFailed, null);
        }

        /// <summary>
        /// Callback for network client connection succeded
        /// </summary>
        void client_ConnectionSucceded()
        {
            //netmulti playing
            GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.networkClient_ConnectionSucceded, null);            
        }

        /// <summary>
        /// Callback for client command received
        /// </summary>
        /// <param name="command">NetCommand</param>
        void client_commandReceived(NetCommand command)
        {
            // Every command reaching this client is assumed to be a GameCommand; any other type
            // makes the cast throw here on the network callback.
            RaiseNewGameCommandEvent((GameCommand)command);
        }

        #endregion

        #region Public Methods 

        /// <summary>
        /// Connect to server
        /// </summary>
        /// <param name="adress"></param>
        /// <param name="port"></param>
        public void connect(String adress, ushort port)
        {
            // A client that is not idle is disconnected first, so a second connect replaces the
            // old session instead of stacking on it.
            if (client.CurrentState != GameClient.state.disconnected)
            {
                client.Disconnect();
            }
            client.Connect(new ClientConnectInfo(adress, port));
        }

        /// <summary>
        /// Disconnect from server
        /// </summary>
        public void disconnect()
        {
            client.Disconnect();
        }

        /// <summary>
        /// Send command
        /// </summary>
        /// <param name="command">NetCommand</param>
        public void sendCommand(NetCommand command)
        {
            client.sendCommand(command);
        }

        #endregion
    }
}
