using System;

namespace LostEmpire.LoadSave.DataElements
{
	[Serializable]
	public class Game_Info: GameDataIO
	{
		public string VersionNo;
		public int TurnNo;
		public string GameCreated;
		public DateTime Date, Time;

        /// <summary>
        /// Copies the game's info data from the game to these variables
        /// </summary>
        public  void readDataFromGame()
        {
            TurnNo = modInitiate.TurnNo;
            // Date holds today at midnight, and Time holds the full current moment.
            Date = DateTime.Today;
            Time = DateTime.Now;

        }

        /// <summary>
        /// Copies the parameterised objects data to the game
        /// </summary>
        public void writeDataToGame()
        {
            restoreDataToGame();
        }

        public void restoreDataToGame()
        {
            // Only TurnNo goes back into the game. The version, creation and date fields are not
            // restored.
            modInitiate.TurnNo=TurnNo;
		}
	}
}
