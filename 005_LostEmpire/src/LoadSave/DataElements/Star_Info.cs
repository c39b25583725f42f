/*
 * Saves and loads the star systems. readDataFromGame stores one PlanetarySystemData per entry of
 * modInitiate.Stars, in order; writeDataToGame rebuilds that array and inserts each system into
 * the quad tree; restoreDataToGame must come after it, since it calls Restore on those entries by
 * matching index.
 */
using System;
using System.Collections.Generic;

namespace LostEmpire.LoadSave.DataElements
{
	[Serializable]
	public class Star_Info : GameDataIO
	{
		/// <summary>
		/// All stars of the game
		/// </summary>
		public List<PlanetarySystemData> AllStars;

		public void readDataFromGame()
		{
			AllStars = new List<PlanetarySystemData>();
			foreach (GameLogic.PlanetarySystem system in modInitiate.Stars)
			{
				AllStars.Add(system.StoreSystem());
			}
		}

		public void writeDataToGame()
		{
			modInitiate.InitializeNumberOfSystems(AllStars.Count);
			modInitiate.Stars = new GameLogic.PlanetarySystem[modInitiate.NumberOfSystems];
			for (int i = 0; i < AllStars.Count; i++)
			{
				modInitiate.Stars[i] = new GameLogic.PlanetarySystem(AllStars[i]);
				modInitiate.QuadTree.InsertVolume(modInitiate.Stars[i]);
			}
		}

		public void restoreDataToGame()
		{
			for (int i = 0; i < AllStars.Count; i++)
			{
				modInitiate.Stars[i].Restore(AllStars[i]);
			}
		}
	}
}
