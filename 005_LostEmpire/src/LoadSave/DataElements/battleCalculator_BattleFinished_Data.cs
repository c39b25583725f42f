using System;

using LostEmpire;

namespace LostEmpire.LoadSave.DataElements
{
	/// <summary>
	/// This is the data that the BattleManager class needs when the battle started to be calculated
	/// </summary>
	[Serializable]
	public class battleCalculator_BattleFinished_Data
	{
		/// <summary>
		/// Stored with the battle so the same random sequence can be rebuilt when the data is
		/// loaded.
		/// </summary>
		public int seed;
		public int systemIndex;
		public int defendingFleetID;
		public int attackingFleetID;

		public battleCalculator_BattleFinished_Data(int seed,
		int systemIndex, int defendingFleetID, int attackingFleetID)
		{
			this.seed = seed;
			this.systemIndex = systemIndex;
			this.defendingFleetID = defendingFleetID;
			this.attackingFleetID = attackingFleetID;
		}
	}
}
