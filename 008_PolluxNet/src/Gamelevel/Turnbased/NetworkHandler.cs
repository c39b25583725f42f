/*
 * The base for game network handlers. It holds the compatibility GUID and raises newGameCommand
 * for subclasses through RaiseNewGameCommandEvent, which does nothing when there are no
 * subscribers.
 */
using PolluxNet.Gamelevel.Commands;

namespace PolluxNet.Gamelevel.Turnbased
{
    public abstract class NetworkHandler
    {
        protected const string gameGUID = "LostEmpire-ImmortalsB1";//must be changed for any incompatible changes in the client gameCommands
        public enum NetworkMode { running, none };

        public delegate void NewGameCommand(GameCommand gameCommand);

        public event NewGameCommand newGameCommand;
      
        protected void RaiseNewGameCommandEvent(GameCommand gameCommand)
        {
            if(newGameCommand!=null)
                newGameCommand(gameCommand);
        }

    }
}
