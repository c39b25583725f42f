using System;
using LostEmpire.GameLogic.Science;
using LostEmpire.LoadSave.SerializationHelpers;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>This is the data that must get saved for story research missions.</summary>
    [Serializable]
    public class ResearchMissionData : MissionData
    {
        /// <summary>Identifies the science that the player must research.</summary>
        public int scienceIndex;

        /// <summary>The level the player must research the science to.</summary>
        public uint level;
    }
}
