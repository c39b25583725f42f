using System;

using PolluxNet;

namespace LostEmpire.Network.LostEmpireCommands
{
	/// <summary>
	/// Custom Command that sends a Lost Empire Network Game
	/// </summary>
	[Serializable]
	public class command_LostEmpireGamehostCalculations : PolluxNet.Gamelevel.Turnbased.Commands.command_GamehostCalculations
	{
		public LoadSave.StoredGameDataNetworkHost saveGame;

		/// <summary>
		/// Constructor
		/// </summary>
		public command_LostEmpireGamehostCalculations()
		{
			// The host's game state is captured when the command is constructed, so it reflects
			// the game as it stands at that moment, not when the command is sent.
			saveGame = new LoadSave.StoredGameDataNetworkHost();
			saveGame.readDataFromGame();
		}
	}
}
