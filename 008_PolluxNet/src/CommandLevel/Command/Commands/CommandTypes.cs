/*
 * Separates connection-control commands from data commands at the command level.
 */
namespace PolluxNet.CommandLevel.Command.Commands
{
    public enum CommandTypes
    {
        connectCommand,
        dataCommands
    }
}
