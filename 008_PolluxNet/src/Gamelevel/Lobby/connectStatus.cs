/*
 * Declares a void, parameterless delegate type in the lobby namespace.
 */
namespace PolluxNet.Gamelevel.Lobby
{
    public delegate void connectStatus();
}
