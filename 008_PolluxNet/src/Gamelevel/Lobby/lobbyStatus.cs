/*
 * Lists the three lobby states: running, connecting and closed.
 */
namespace PolluxNet.Gamelevel.Lobby
{
    public enum lobbyStatus
    {
        running,
        connecting,
        closed
    }
}
