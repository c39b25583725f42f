using System;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>This is the data that must get saved for story combined force missions.</summary>
    [Serializable]
    public class CombinedForcesMissionData : MissionData
    {
        /// <summary>The index of the player to make a treaty with with</summary>
        public int playerToMakeTreatyWithIndex;
    }
}
