/*
 * Pairs a received game command with the Player that sent it.
 */
using PolluxNet.Gamelevel.Commands;
namespace PolluxNet.Gamelevel.Turnbased.Server
{
    class GameCommandHolder
    {
        public Player sender;
        public GameCommand gameCommand;

        public GameCommandHolder(Player player, GameCommand command)
        {
            sender=player;
            gameCommand = command;
        }
    }
}
