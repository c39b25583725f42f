/*
 * Declares the command-level server contract. Five events report clients connecting or closing,
 * illegal data, and commands received or rejected as wrong. sendCommand and CloseClient address a
 * client by its uint ID, and start and stop open and end the server's run. ServerNetStates lists
 * the server phases: closed, starting, accepting or full.
 */
using PolluxNet.CommandLevel.Command;
using PolluxNet.HighLevel.Server;
using PolluxNet.LowLevel.Common;
using PolluxNet.CommandLevel.Server;

namespace PolluxNet.CommandLevel.Server
{
    interface INetConnectorServer
    {
        #region Connection API - Events

        event NetConnectorServer.ConnectionStatus ConnectionClientConnected;

        event NetConnectorServer.ConnectionStatus ConnectionClientClosedConnection;

        event NetConnectorServer.ConnectionStatus ConnectionIllegalDataReceived;

        event NetConnectorServer.CommandReceived ConnectionCommandReceived;

        event NetConnectorServer.CommandReceived ConnectionWrongCommandReceived;

        void sendCommand(uint clientID, NetCommand command);

        void CloseClient(uint clientID);

        #endregion

        void start();

        void stop();

    }

    enum ServerNetStates
    {
        closed,
        starting,
        accept,
        full
    }
}
