using System;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>This is the data that must get saved for story trade treaty missions.</summary>
    [Serializable]
    public class TradeTreatyMissionData : MissionData
    {
        /// <summary>The index of the player to make a treaty with with</summary>
        public int playerToMakeTreatyWithIndex;
    }
}
