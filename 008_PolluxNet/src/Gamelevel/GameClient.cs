/*
 * Adapts NetConnecterClient for game code. It fixes the handshake identity to the given game GUID
 * with version 4. It turns the connection events into parameterless callbacks, and keeps its own
 * connecting, connected or disconnected state that callers read through CurrentState. Connect
 * returns at once and runs the blocking NetConnecterClient.Connect through a delegate's
 * asynchronous call.
 */
using PolluxNet.CommandLevel;
using PolluxNet.CommandLevel.Client;
using PolluxNet.CommandLevel.Command;
using System;

namespace PolluxNet.Gamelevel
{
    public class GameClient
    {
        public enum state { connecting, connected, disconnected };
        public delegate void CommandReceived(NetCommand command);

        public delegate void ClientStatus();

        /// <summary>
        /// Matches the signature of NetConnecterClient.Connect so that Connect can run it with
        /// BeginInvoke.
        /// </summary>
        private delegate void connecting(ClientConnectInfo connectInfo);

        private state currentState;

        NetConnecterClient client;
        private CommandReceived commandReceived;
        private ClientStatus connectionLost;
        private ClientStatus connectionFailed;
        private ClientStatus connectionSucceded;


        public GameClient(int connectTimeout, string GameGUID, CommandReceived commandReceived, ClientStatus connectionLost, ClientStatus connectionFailed, ClientStatus connectionSucceded)
        {
            // Only commandReceived is required; the three status callbacks may be null and are
            // then skipped.
            if (commandReceived == null) throw new ArgumentNullException("network callback not set");

            this.commandReceived = commandReceived;
            this.connectionLost = connectionLost;
            this.connectionFailed = connectionFailed;
            this.connectionSucceded = connectionSucceded;

            currentState = state.disconnected;

            // The GUID and the version 4 go into the handshake; SoftwareID throws if GameGUID is
            // null.
            client = new NetConnecterClient(new SoftwareID(GameGUID, 4));

            client.commandReceived += new NetConnecterClient.CommandReceived(client_commandReceived);
            client.connectionOpen += new NetConnecterClient.ConnectStatus(client_connectionOpen);
            client.connectionLost += new NetConnecterClient.ConnectStatus(client_connectionLost);
            client.connectionFailed += new NetConnecterClient.ConnectFailed(client_connectionFailed);
        }

        public state CurrentState
        {
            get
            {
                return currentState;
            }
        }

        void client_connectionFailed(CommandLevel.Command.ConnectAnswer answer)
        {
            currentState = state.disconnected;
            notifyConnectFailed(answer);
        }

        /// <summary>
        /// The answer is not passed on; the callback only learns that the attempt failed.
        /// </summary>
        void notifyConnectFailed(CommandLevel.Command.ConnectAnswer answer)
        {
            currentState = state.disconnected;
            if (connectionFailed != null)
                connectionFailed();
        }

        void client_connectionLost()
        {
            // Disconnect sets disconnected before closing, so the loss event that follows a
            // deliberate Disconnect does not reach the connectionLost callback.
            if (currentState != state.disconnected)
            {
                currentState = state.disconnected;

                if (connectionLost != null)
                    connectionLost();
            }
        }

        void client_connectionOpen()
        {
            currentState = state.connected;
            if (connectionSucceded != null)
                connectionSucceded();
        }

        void client_commandReceived(NetCommand command)
        {
            // Runs on NetConnecterClient's loop thread; the constructor has already ensured the
            // callback is not null.
            commandReceived(command);

        }

        public void sendCommand(NetCommand command)
        {
            client.sendCommand(command);
        }

        public void Connect(ClientConnectInfo connectInfo)
        {
            // The state stays connecting until a connection event moves it to connected or
            // disconnected.
            currentState = state.connecting;
            connecting d = new connecting(client.Connect);
            d.BeginInvoke(connectInfo, new AsyncCallback(ConnectCallback), d);
        }

        void ConnectCallback(IAsyncResult result)
        {
            connecting connect = (connecting)result.AsyncState;
            // EndInvoke completes the asynchronous call and rethrows, on this callback thread, any
            // exception that escaped client.Connect.
            connect.EndInvoke(result);
            
        }

        public void Disconnect()
        {
            // Repeated calls after the first do nothing.
            if (currentState == state.disconnected)
                return;

            currentState = state.disconnected;
            client.Close();
        }
    }
}
