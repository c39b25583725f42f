using System;

namespace PolluxNet.Gamelevel.Commands
{
    /// <summary>
    /// Request the start of the game.
    /// If all players are ready send it to the host, he will check whether the requirements for the game are met.
    /// </summary>
    [Serializable]
    public class command_RequestStartGame : GameCommand
    {
        /// <summary>
        /// Carries no data. The game command type alone identifies the request.
        /// </summary>
        public command_RequestStartGame()
        {
            gameCommandType = GameCommandTypes.requestStartGame;
        }
    }
}
