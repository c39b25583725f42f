/*
 * Declares a server callback type that takes only a uint client ID.
 */
namespace PolluxNet.HighLevel.Server
{
    public delegate void ConnectionStatus(uint clientID);
}
