/*
 * Serializable container holding one leader's saved values, including integer stats, fractional
 * stat progress and affinity arrays.
 */
using System;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.LoadSave.DataElements
{
	[Serializable]
	public class DataLeader
	{
		public int ID;
		public String Name;
		public int Owner;
		public int Age;		
		public int Position;
		
		public int targetID;
		
		public int[] stats;
		public float[] partialStats;
		public float[] affinities;
	}
}
