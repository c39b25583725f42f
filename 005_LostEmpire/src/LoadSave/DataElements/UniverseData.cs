/*
 * Carries the galaxy generation parameters through save and load: readDataFromGame copies
 * modInitiate.GalaxyParam into gParams, writeDataToGame puts it back, and restoreDataToGame only
 * throws.
 */
using System;

using Oblato.GalaxyGeneration;

namespace LostEmpire.LoadSave.DataElements
{
	[Serializable]
	public class UniverseData : GameDataIO
	{
		/// <summary>
		/// Struktur der Sternenverteilung- und Position
		/// </summary>
		public GenerationParameters gParams;

		public UniverseData()
		{

		}

		#region GameDataIO Members

		public void readDataFromGame()
		{
			gParams = modInitiate.GalaxyParam;
		}

		public void writeDataToGame()
		{
			modInitiate.GalaxyParam = gParams;
		}

		public void restoreDataToGame()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
