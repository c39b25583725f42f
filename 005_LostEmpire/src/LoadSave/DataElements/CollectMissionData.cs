using System;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>This is the data that must get saved for story collect missions.</summary>
    [Serializable]
    public class CollectMissionData : MissionData
    {
        /// <summary>The index of the system for the player to collect resources.</summary>
        public int systemToCollectAtIndex;
    }
}
