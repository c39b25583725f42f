/*
 * Declares a server callback type that receives a byte array and a uint client ID.
 */
namespace PolluxNet.HighLevel.Server
{
    public delegate void NewData(byte[] data, uint clientID);
}
