/*
 * Lists the client network states: connecting, running and stopped.
 */
namespace PolluxNet.CommandLevel
{
    enum ClientNetStates
    {
        connecting,
        running,
        stopped
    }
}
