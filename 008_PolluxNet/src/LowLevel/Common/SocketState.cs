/*
 * Holds the state of one receive on a socket: a buffer of the given size, the bytes read so far
 * starting at zero, and the isLengthReceive flag.
 */
using System.Net.Sockets;

namespace PolluxNet.LowLevel.Common
{
    class SocketState
    {
        public byte[] buffer;
        public int bufferSize;
        public int bytesRead;

        public Socket socket;
        public bool isLengthReceive;

        public SocketState(int bufferSize, Socket socket, bool isLengthReceive)
        {
            this.buffer = new byte[bufferSize];
            this.bufferSize = bufferSize;
            this.bytesRead = 0;
            this.socket = socket;
            this.isLengthReceive = isLengthReceive;
        }
    }
}
