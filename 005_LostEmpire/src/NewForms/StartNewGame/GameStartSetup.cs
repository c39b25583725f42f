using System.Collections.Generic;

namespace LostEmpire.NewForms
{
    /// <summary>
    /// The choices a player makes in the new-game windows before the game is created. Every
    /// victory condition starts switched on.
    /// </summary>
    class GameStartSetup
    {
        public string playerName = "";
        public Race chosenRace;
        public int galaxySize;
        public int distance;
        public int ressources;
        public List<PlayerStartupInfo> playerList = new List<PlayerStartupInfo>();
        public bool transendance_mode = true;
        public bool domination_Mode = true;
        public bool elimination_Mode = true;
        public bool economic_Mode = true;
        public bool science_Mode = true;
        public bool capitalDefeat_Mode = true;
    }
}
