/*
 * Pairs a byte payload with the ID of the client it belongs to.
 */
using PolluxNet.LowLevel;
using PolluxNet.LowLevel.Common;

namespace PolluxNet.CommandLevel.Server
{
    internal class dataQueueContainer
    {
        public byte[] data;
        public uint clientID;
        public dataQueueContainer(byte[] data, uint clientID)
        {
            this.data = data;
            this.clientID = clientID;
        }
    }
}
