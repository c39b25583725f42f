/*
 * Declares a client callback type that receives a byte array of data.
 */
namespace PolluxNet.HighLevel.Client
{
    public delegate void connection_newData(byte[] data);
}
