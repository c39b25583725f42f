/*
 * Lists the connection-control command kinds: connect, answer and close.
 */
namespace PolluxNet.CommandLevel.Command.Commands
{
    enum ConnectCommandTypes
    {
        connect,
        answer,
        close
    }
}
