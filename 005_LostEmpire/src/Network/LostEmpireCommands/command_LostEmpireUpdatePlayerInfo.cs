using System;
using PolluxNet.Gamelevel.Commands;

namespace LostEmpire.Network.LostEmpireCommands
{
    /// <summary>
    /// Command to update race and type of player
    /// </summary>
    [Serializable]
    class command_LostEmpireUpdatePlayerInfo : command_updatePlayerInfo
    {
        /// <summary>
        /// Type of player
        /// </summary>
        public PlayerStartupInfo.PlayerType playerType;

        /// <summary>
        /// Ready of player
        /// </summary>
        public bool ready;

        /// <summary>
        /// Race chosen for this player slot, sent along with the name and type.
        /// </summary>
        public Race race;

        /// <summary>
        /// Constructor for command_LostEmpireUpdatePlayerInfo
        /// </summary>
        /// <param name="playerNo">number of player in the players list</param>
        /// <param name="name">name of player</param>
        /// <param name="race">race of player race</param>        
        /// <param name="type">player type</param>
        /// <param name="ready">player ready</param>
        public command_LostEmpireUpdatePlayerInfo(int playerNo, String name, PlayerStartupInfo.PlayerType type, Race race, bool ready) 
            : base(name, playerNo)
        {
            // AI and open are derived from the player type below, so they are reset first and can
            // never both be true.
            this.race = race;
            this.playerType = type;
            this.ready = ready;         
            AI = false;
            open = false;
            // All five AI difficulty levels count as AI; Player leaves both flags false.
            switch (playerType)
            {
                case PlayerStartupInfo.PlayerType.AIVeryEasy:
                case PlayerStartupInfo.PlayerType.AIEasy:
                case PlayerStartupInfo.PlayerType.AINormal:
                case PlayerStartupInfo.PlayerType.AIHard:
                case PlayerStartupInfo.PlayerType.AIVeryHard:
                    {
                        AI = true;
                        break;
                    }
                case PlayerStartupInfo.PlayerType.Open:
                    { open = true; break; }
                case PlayerStartupInfo.PlayerType.Player: break;
            }
        }
    }
}
