using System;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>This is the data that must get saved for story defend missions.</summary>
    [Serializable]
    public class DefendMissionData : MissionData
    {
        /// <summary>The index of the planetary system the player must defend against attackers.</summary>
        public int systemToDefendIndex;
    }
}
