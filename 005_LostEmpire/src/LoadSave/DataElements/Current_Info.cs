using System;

namespace LostEmpire.LoadSave.DataElements
{
	[Serializable]
	public class Current_Info : GameDataIO
	{
		/// <summary>
		/// Index of the current player in the players list
		/// </summary>
		public int Player;
		/// <summary>
		/// Index of the current fleet in the fleets list
		/// </summary>
		public int Fleet;
		public int Map_Selection_Type;
		/// <summary>
		/// Index of the current star in the stars list
		/// </summary>
		public int Star;

		public Current_Info()
		{
		
		}

		public void readDataFromGame()
		{
			Player = modInitiate.CurrentPlayerID;
			// -1 stands for no selected fleet or star; writeDataToGame turns it back into null.
			if (modInitiate.CurrentFleet != null)
				Fleet = modInitiate.CurrentFleet.Index;
			else
				Fleet = -1;
			// Stored as an int and cast back to the enum on load.
			Map_Selection_Type = (int)NewForms.NewStarMap.SelectManager.MapSelectionType;
			if (modInitiate.CurrentPlanetarySystem != null)
				Star = modInitiate.CurrentPlanetarySystem.Index;
			else
				Star = -1;
		}

		/// <summary>
		/// Fleets and Stars must already be loaded, since they are looked up by saved index.
		/// </summary>
		public void writeDataToGame()
		{
			modInitiate.CurrentPlayerID = Player;
			if(Fleet >= 0)
				modInitiate.CurrentFleet = modInitiate.Fleets[Fleet];
			else
				modInitiate.CurrentFleet = null;
			NewForms.NewStarMap.SelectManager.MapSelectionType = (NewForms.NewStarMap.SelectionType)Map_Selection_Type;
			if(Star >= 0)
				modInitiate.CurrentPlanetarySystem = modInitiate.Stars[Star];
			else
				modInitiate.CurrentPlanetarySystem = null;
		}

		public void restoreDataToGame()
		{
			// Throws if called; only reading and writing are supported.
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
