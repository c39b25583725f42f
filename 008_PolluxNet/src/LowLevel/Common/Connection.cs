/*
 * Frames byte arrays over a connected socket with a four-byte length prefix, for both receiving
 * and sending. Receiving is a chain of asynchronous callbacks: a length read, then a payload read
 * of that many bytes, then the dataReceived event, then a fresh length read. Sending runs on one
 * background thread that waits on dataQueue. That queue is also the lock and monitor shared with
 * sendData, CloseConnection and shutdown. startConnection starts both sides after construction,
 * and connectionLost fires at most once because the connected flag guards it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Data;
using System.Threading;

namespace PolluxNet.LowLevel.Common
{
    public class Connection
    {
        /// <summary>
        /// Cleared by shutdown and NotifyConnectLost; this ends the sender loop, stops sendData
        /// from queuing and keeps connectionLost from firing twice.
        /// </summary>
        private bool connected = true;
        /// <summary>
        /// Set by CloseConnection; the sender then drains the queue before shutting down, and
        /// receive callbacks stop rearming.
        /// </summary>
        private bool closeConnection = false;
        /// <summary>
        /// Holds pending outgoing messages; the queue object is also the monitor the sender thread
        /// waits on.
        /// </summary>
        private Queue<byte[]> dataQueue = new Queue<byte[]>();

        public event con_DataReceived dataReceived;
        public event con_Status connectionLost;

        private Socket socket;
        /// <summary>
        /// Stays 0 until set through ConnectionID; it is passed to both events so handlers can tell
        /// connections apart.
        /// </summary>
        private uint connectionID;

        /// <summary>
        /// Chunk size in bytes for each Send call in senderLoop.
        /// </summary>
        private const int sendAmount = 200;

        /// <summary>
        /// Largest payload length accepted from a received prefix; anything above it, or negative,
        /// drops the connection.
        /// </summary>
        private const int maxDataLength = 64000000;

        public Connection(Socket socket)
        {
            this.socket = socket;
            this.connectionID = 0;
            socket.SendBufferSize = 64000000;
            socket.ReceiveBufferSize = 64000000;
        }

        public void startConnection()
        {
            if (connected)
            {
                //initial receive of new command
                beginReceive(new SocketState(4, socket, true));
                //start sender thread
                startDataSender();
            }
        }

        public string getRemoteIP()
        {
            // Takes the text before the first colon of the endpoint string, dropping the port.
            return this.socket.RemoteEndPoint.ToString().Split(':')[0];
        }

        private void beginReceive(SocketState state)
        {
            // Reads into the unfilled tail of the state's buffer, so a partial receive resumes
            // where it stopped: if 3 of 4 prefix bytes arrived, the next call asks for 1 byte at
            // offset 3.
            byte[] buffer = state.buffer;
            int startByte = state.bytesRead;
            int length = state.bufferSize-state.bytesRead; 
            socket.BeginReceive(buffer, startByte, length, SocketFlags.None,
                                    new AsyncCallback(socketDataReceived),
                                    state);
        }

        private void socketDataReceived(IAsyncResult result)
        {
            SocketState state = (SocketState)result.AsyncState;
            try
            {
                // After CloseConnection the callback returns without rearming, so no further
                // receives are issued.
                if (closeConnection)
                    return;

                int bytes = socket.EndReceive(result);
                if (bytes == 0)
                {
                    //the other side closed the connection
                    NotifyConnectLost();
                    return;
                }
                state.bytesRead += bytes;
                if (state.bytesRead < state.bufferSize)
                {
                    //not yet all data arrived
                    beginReceive(state);
                    return;
                }

                //all data arrived
                if (state.isLengthReceive)
                {
                    // The prefix is read with BitConverter in the machine's byte order, matching
                    // how senderLoop writes it with BitConverter.GetBytes.
                    int dataLength = BitConverter.ToInt32(state.buffer, 0); //length
                    if (dataLength < 0 || dataLength > maxDataLength)
                    {
                        NotifyConnectLost();
                        return;
                    }
                    beginReceive(new SocketState(dataLength,state.socket, false));
                    return;
                }

                byte[] data = state.buffer;

                if (bytes == 0)
                    throw new Exception("Receive 0 data");
                //final receive
                if (dataReceived != null)
                    dataReceived(data, connectionID);

                //and now to: the next command
                beginReceive(new SocketState(4,state.socket, true));

            }
            catch (ObjectDisposedException)
            {
                // An ObjectDisposedException means the socket was already closed, so the callback
                // ends quietly without raising connectionLost.
                return;
            }
            catch
            {
                // Any other failure, including an exception thrown by a dataReceived handler, is
                // treated as a lost connection.
                NotifyConnectLost();
            }
        }

        public void CloseConnection()
        {
            // the sender, waiting for data, shuts the socket down once woken
            lock (dataQueue)
            {
                // The flag is set under the lock before pulsing so a waiting sender sees it when
                // it wakes; queued messages still go out first because the sender acts on the flag
                // only once the queue is empty.
                closeConnection = true;
                Monitor.PulseAll(dataQueue);
            }
        }

        public void shutdown()
        {
            // Cleared first so the sender loop exits and sendData stops queuing, even if closing
            // the socket throws.
            this.connected = false;
            try
            {
                try
                {
                    this.socket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException e)
                {
                    Console.Error.WriteLine("Error closing socket");
                    Console.Error.WriteLine(e.StackTrace);
                }
            }
            finally
            {
                // Close runs in finally so the socket is released even if Shutdown throws.
                socket.Close();
            }
            lock (dataQueue)
            {
                // Wakes a sender blocked in Monitor.Wait so it sees connected is false and
                // returns.
                Monitor.PulseAll(dataQueue);
            }
        }

        public Boolean Connected
        {
            get
            {
                return connected;
            }
        }

        private void startDataSender()
        {
            ThreadStart threadStarter = new ThreadStart(senderLoop);
            Thread thread = new Thread(threadStarter);
            thread.IsBackground = true; //auto close thread at server exit
            thread.Start();
        }

        public void sendData(byte[] data)
        {
            lock (dataQueue)
            {
                if (this.connected)
                {
                    // Data given after the connection is down is dropped without error.
                    dataQueue.Enqueue(data);
                }
                Monitor.PulseAll(dataQueue);
            }
        }

        private void senderLoop()
        {
            while (connected)
            {
                byte[] data = null;
                byte[] length = null;
                lock (dataQueue)
                {
                    // Checked before waiting so a close requested while the sender was busy
                    // sending still shuts down once the queue is empty.
                    if (closeConnection && dataQueue.Count == 0)
                    {
                        shutdown();
                        return;
                    }
                     
                    try
                    {
                        while (dataQueue.Count == 0)
                        {
                            if (!connected)
                                return;
                            if (closeConnection)
                            {
                                shutdown();
                                return;
                            }
                            // Releases the lock while waiting; sendData, CloseConnection and
                            // shutdown pulse to wake it.
                            Monitor.Wait(dataQueue);
                        }

                        data = dataQueue.Dequeue();

                        // The length prefix is built under the lock, but the sends below happen
                        // outside it, so sendData callers are not blocked by network writes.
                        length = BitConverter.GetBytes(data.Length);
                        
                    }
                    catch (SocketException e)
                    {
                        NotifyConnectLost();
                    }
                    catch (ObjectDisposedException e)
                    {
                        NotifyConnectLost();
                    }
                    Monitor.PulseAll(dataQueue);
                }


                // Rechecked because shutdown may have run while the lock was released.
                if (connected)
                {
                    try
                    {
                        socket.Send(length); //send length first
                        byte[] oneDataSet = new byte[sendAmount];
                        // Sends the payload in sendAmount slices: for a 450-byte message, i runs
                        // 0, 200, 400, and the last slice is a fresh 50-byte array.
                        for (int i = 0; i < data.Length; i += sendAmount)
                        {
                            if (data.Length - i < sendAmount)
                            {
                                oneDataSet = new byte[data.Length - i];
                            }
                            for (int j = 0; j < oneDataSet.Length; j++)
                            {
                                oneDataSet[j] = data[i + j];
                            }
                            socket.Send(oneDataSet); //send data
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is SocketException)
                        {
                            SocketException socketEception = ex as SocketException;
                            // Only Winsock's connection-aborted code 10053 ends the loop and
                            // reports the loss; any other exception is ignored and the loop moves
                            // on to the next message.
                            if (socketEception.ErrorCode == 10053)
                            {
                                NotifyConnectLost();
                                break;
                            }
                        }
                    }

                }
            }
        }

        private void NotifyConnectLost()
        {
            // Locking and clearing connected means only the first caller with a handler attached
            // shuts down and raises connectionLost; with no handler attached, nothing happens, not
            // even a shutdown.
            lock (this)
            {
                if (this.connectionLost != null && connected)
                {
                    connected = false;
                    this.shutdown();
                    this.connectionLost(connectionID);
                }
            }
        }

        /// <summary>
        /// Read each time an event fires, so a change applies to later events.
        /// </summary>
        public uint ConnectionID
        {
            get
            {
                return this.connectionID;
            }
            set
            {
                this.connectionID = value;
            }
        }
    }
}
