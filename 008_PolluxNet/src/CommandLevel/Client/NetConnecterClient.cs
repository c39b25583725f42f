/*
 * Runs the client side of a command connection. Connect opens the link through PolluxClient,
 * starts a background loop thread and sends a CommandConnecting handshake. Byte arrays from the
 * receive callback are queued under a monitor. The loop takes them in arrival order, deserializes
 * each into a NetCommand, and either passes it to a small connect-protocol state machine or raises
 * commandReceived. A null entry in the queue marks a lost connection. currentState goes stopped,
 * connecting, running, and returns to stopped when the loop exits or a connection attempt fails.
 */
using PolluxNet.CommandLevel.Command;
using PolluxNet.CommandLevel.Command.Commands;
using PolluxNet.HighLevel.Client;
using PolluxNet.LowLevel.Client;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Threading;
using Timer = System.Timers.Timer;

namespace PolluxNet.CommandLevel.Client
{
    public class NetConnecterClient
    {

        public delegate void CommandReceived(NetCommand command);

        public delegate void ConnectFailed(ConnectAnswer answer);

        public delegate void ConnectStatus();

        public event ConnectFailed connectionFailed;

        public event ConnectStatus connectionLost;

        public event ConnectStatus connectionIllegalDataReceived;

        public event CommandReceived commandReceived;

        public event ConnectStatus connectionOpen;

        PolluxClient client;

        /// <summary>
        /// Read by Connect's wait loop and written by both the caller's thread and the loop thread;
        /// the loop thread writes stopped as its last step.
        /// </summary>
        private ClientNetStates currentState = ClientNetStates.stopped;

        private SoftwareID softwareID;

        private ClientConnectInfo connectInfo;

        private NetCommandSerializer commandSerializer;

        /// <summary>
        /// Tells the loop thread to leave its while loop; it is set together with a Pulse on
        /// dataQueue so a waiting loop wakes up and sees it.
        /// </summary>
        private bool stopRun = false;

        private Thread thread;

        /// <summary>
        /// Doubles as the monitor object: every enqueue, dequeue and stop signal takes this lock
        /// and pulses it.
        /// </summary>
        private Queue<byte[]> dataQueue;

        public NetConnecterClient(SoftwareID softwareID)
        {
            this.softwareID = softwareID;

            client = new PolluxClient();

            dataQueue = new Queue<byte[]>();

            client.connectionLost += new connection_Status(client_connectionLost);
            client.dataReceived += new connection_newData(client_dataReceived);
            commandSerializer = new NetCommandSerializer();
        }

        void connectTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            NotifyConnectFailed(ConnectAnswer.timeout);
        }

        /// <summary>
        /// Blocks the caller until any earlier session has fully stopped, then starts a new one.
        /// Its only direct failure report is servernotfound; later outcomes arrive as events raised
        /// from the loop thread.
        /// </summary>
        public void Connect(ClientConnectInfo connectInfo)
        {
            if (currentState != ClientNetStates.stopped)
            {
                Close();

                // Close makes the loop thread exit, and that thread sets stopped as its last step.
                // The caller polls every 20 ms until then, so no second loop thread runs alongside
                // the old one.
                while (currentState != ClientNetStates.stopped)
                {
                    Thread.Sleep(20);
                }
            }

            if (currentState == ClientNetStates.stopped)
            {
                currentState = ClientNetStates.connecting;

                this.connectInfo = connectInfo;
                try
                {
                    client.connect(connectInfo.host, connectInfo.port);

                    ThreadStart start = new ThreadStart(threadCommandHandlerLoop);

                    thread = new Thread(start);
                    thread.IsBackground = true;
                    thread.Name = "NetConnecterClient";
                    // The loop thread is started before the handshake is sent, so the server's
                    // answer has a consumer waiting for it.
                    thread.Start();

                    // Uses the unchecked send, because sendCommand would refuse it while the state
                    // is still connecting.
                    sendConnectCommand();
                }
                catch (ConnectFailedException)
                {
                    // When the connect itself fails, no loop thread has been started, so the state
                    // is reset here directly.
                    currentState = ClientNetStates.stopped;
                    connectionFailed?.Invoke(ConnectAnswer.servernotfound);
                }
            }

            return;
        }

        private void sendConnectCommand()
        {
            NetCommand command = new CommandConnecting(softwareID.GUID, softwareID.version);
            sendCommandWithoutStateTest(command);
        }

        /// <summary>
        /// Sends a command only when the connection is running and the command is a data command.
        /// Anything else, including connect-protocol commands, is dropped without notice.
        /// </summary>
        public void sendCommand(NetCommand command)
        {
            if (currentState == ClientNetStates.running && command.CommandType == CommandTypes.dataCommands)
            {
                sendCommandWithoutStateTest(command);
            }
        }

        private void sendCommandWithoutStateTest(NetCommand command)
        {
            // In the connecting state, sends still go out, so the handshake and close commands can
            // pass.
            if (currentState != ClientNetStates.stopped)
            {
                byte[] data = commandSerializer.serialize(command);
                client.send(data);
            }
        }  //end sendCommand

        /// <summary>
        /// Can be called from any thread, including the loop thread itself through
        /// NotifyConnectFailed or a server close.
        /// </summary>
        public void Close()
        {
            // A CommandClose is serialized only when the state is running; in the stopped state
            // the send helper drops it, and in the connecting state it is skipped here.
            if (currentState == ClientNetStates.stopped || currentState == ClientNetStates.running)
            {
                CommandClose command = new CommandClose();
                sendCommandWithoutStateTest(command);
            }

            stopRun = true;


            client.disconnect();

            // Wakes a loop that is blocked in Monitor.Wait so it can see stopRun and exit.
            lock (dataQueue)
            {
                Monitor.Pulse(dataQueue);
            }
        }

        #region Thread
        /// <summary>
        /// Command handling loop
        /// </summary>
        private void threadCommandHandlerLoop()
        {
            // Clears the stop flag at thread start so that a flag left by an earlier session does
            // not end this one at once.
            stopRun = false;

            while (!stopRun)
            {
                byte[] data;

                lock (dataQueue)
                {
                    // Waits only when the queue is empty; data that arrived before the thread got
                    // here is handled without waiting.
                    if (dataQueue.Count == 0)
                        Monitor.Wait(dataQueue);

                    // Checked after waking and before dequeuing, so a Close discards whatever data
                    // is still queued.
                    if (stopRun)
                        break;

                    // A wake with nothing queued and no stop request ends the loop; in debug
                    // builds the assertion fires first.
                    if (dataQueue.Count == 0)
                    {
                        Debug.Assert(false);
                        break;
                    }

                    data = dataQueue.Dequeue();
                }

                // The null entry comes from client_connectionLost. NotifyConnectionLost sets
                // stopRun, so the continue leads straight out of the loop.
                if (data == null)
                {
                    NotifyConnectionLost();
                    continue;
                }

                NetCommand command = null;
                try
                {
                    // Bytes that fail to deserialize are dropped without any event, and the loop
                    // goes on to the next entry.
                    command = commandSerializer.deserialize(data);
                }
                catch (SerializationException)
                {
                }

                if (command != null)
                {
                    netCommandReceived(command);
                }

            }// while stopRun==false

            // Cleanup runs only on this thread. Leftover data is discarded and the flag reset
            // before the state becomes stopped, which releases Connect's wait.
            dataQueue.Clear();

            stopRun = false;

            currentState = ClientNetStates.stopped;
        }
        #endregion

        #region VerbindungsEreignisse
        /// <summary>
        /// Runs on the transport's thread; it only queues the data and pulses, so all parsing and
        /// events happen on the loop thread.
        /// </summary>
        private void client_dataReceived(byte[] data)
        {

            lock (dataQueue)
            {
                dataQueue.Enqueue(data);
                Monitor.Pulse(dataQueue);
            }
        }

        /// <summary>
        /// Commands of type connectCommand are cast to ConnectCommand and go to the state machine;
        /// all other types are raised to subscribers on the loop thread.
        /// </summary>
        void netCommandReceived(NetCommand command)
        {
            switch (command.CommandType)
            {
                case CommandTypes.connectCommand:
                    ConnectCommand cmd = (ConnectCommand)command;
                    connectCommandReceived(cmd);
                    break;

                default:
                    NotifyCommandReceived(command);
                    break;
            }
        }

        /// <summary>
        /// Connect-protocol commands that arrive in the stopped state are ignored.
        /// </summary>
        void connectCommandReceived(ConnectCommand command)
        {
            switch (currentState)
            {
                case ClientNetStates.connecting:
                    ConnectCommandReceivedInConnectingState(command);
                    break;

                case ClientNetStates.running:
                    ConnectCommandReceivedInRunningState(command);
                    break;
            }
        }
        /// <summary>
        /// receive ConnectCommand in Running state, Close allowed
        /// </summary>
        /// <param name="command"></param>
        private void ConnectCommandReceivedInRunningState(ConnectCommand command)
        {
            // While running, only a server close is accepted; any other connect command is
            // reported as illegalData, which also closes the connection.
            switch (command.ConnectCommandType)
            {
                case ConnectCommandTypes.close:
                    Close();
                    break;

                default:
                    NotifyConnectFailed(ConnectAnswer.illegalData);
                    break;
            }
        }
        /// <summary>
        /// receive Connect command in connecting state
        /// </summary>
        /// <param name="command"></param>
        private void ConnectCommandReceivedInConnectingState(ConnectCommand command)
        {
            switch (command.ConnectCommandType)
            {
                // Example: an answer of connectOK sets running and raises connectionOpen. Any
                // other answer goes to NotifyConnectFailed, which sets stopped. A command of the
                // wrong class is caught as InvalidCastException and reported as illegalData.
                case ConnectCommandTypes.answer:
                    CommandConnectionAnswer answerCommand = null;
                    try
                    {
                        answerCommand = (CommandConnectionAnswer)command;

                        if (answerCommand.Answer == ConnectAnswer.connectOK)
                        {
                            currentState = ClientNetStates.running;
                            NotifyConnectionReady();
                        }
                        else
                        {
                            NotifyConnectFailed(answerCommand.Answer);
                        }
                    }
                    catch (InvalidCastException)
                    {
                        NotifyConnectFailed(ConnectAnswer.illegalData);
                    }

                    break;
            }

            // Catches every connect command that left the state unchanged, such as a type other
            // than answer. Because failures above already set stopped, this does not report a
            // second time.
            if (currentState == ClientNetStates.connecting)
            {
                NotifyConnectFailed(ConnectAnswer.illegalData);
                Close();
            }


        }

        /// <summary>
        /// Also raised when the local side disconnects, so Close produces a null entry as well.
        /// </summary>
        void client_connectionLost()
        {
            client_dataReceived(null); // handled after the data that arrived before the loss (a refusal's answer)
        }
        #endregion

        #region Notify
        private void NotifyConnectFailed(ConnectAnswer answer)
        {
            // Close is called first, then the state is forced to stopped before the event fires,
            // so a handler that calls Connect again does not wait.
            Close();
            currentState = ClientNetStates.stopped;
            connectionFailed?.Invoke(answer);
        }

        private void NotifyConnectionLost()
        {
            // The flag is set under the lock so it cannot slip in between a check and a Wait of
            // the loop.
            lock (dataQueue)
            {
                stopRun = true;
                Monitor.Pulse(dataQueue);
            }
            connectionLost?.Invoke();
        }

        private void NotifyIllegalDataReceived()
        {
            connectionIllegalDataReceived?.Invoke();
        }

        private void NotifyCommandReceived(NetCommand command)
        {
            commandReceived?.Invoke(command);
        }

        private void NotifyConnectionReady()
        {
            // Setting running here as well keeps the state correct for callers other than the
            // connecting handler.
            currentState = ClientNetStates.running;
            connectionOpen?.Invoke();
        }
        #endregion



    }
}
