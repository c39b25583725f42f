/*
 * Startup choices for one player slot, namely type, ready flag, name, race and colour, plus a test
 * for whether a type is AI controlled.
 */
namespace LostEmpire
{
    using System;

    [Serializable]
    internal class PlayerStartupInfo
    {
        public PlayerType playerType = PlayerType.AINormal;
        public bool ready;
        public string playerName = "";
        public Race chosenRace;
        public PlayerColors color;
        public PlayerStartupInfo(PlayerType type)
        {
            playerType = type;
        }
        /// <summary>
        /// The five AI levels are true; Player, Open and Closed, and any integer outside the enum,
        /// are false.
        /// </summary>
        public static bool isAI(PlayerType type)
        {
            switch (type)
            {
                case PlayerType.AIEasy:
                case PlayerType.AINormal:
                case PlayerType.AIHard:
                case PlayerType.AIVeryHard:
                case PlayerType.AIVeryEasy:
                    return true;
                case PlayerType.Player:
                case PlayerType.Open:
                case PlayerType.Closed:
                    return false;
            }
            return false;
        }
        /// <summary>
        /// AI levels come first, from 0 to 4, ordered from easiest to hardest.
        /// </summary>
        public enum PlayerType
        {
            AIVeryEasy,
            AIEasy,
            AINormal,
            AIHard,
            AIVeryHard,
            Player,
            Open,
            Closed
        }
    }
}
