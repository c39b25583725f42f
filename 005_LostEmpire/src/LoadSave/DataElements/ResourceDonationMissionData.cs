using System;
using LostEmpire.LoadSave.SerializationHelpers;
using LostEmpire.GameLogic.Missions;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>This is the data that must get saved for story resource donation missions.</summary>
    [Serializable]
    public class ResourceDonationMissionData : MissionData
    {
        /// <summary>True iff the player has donated resources to this mission.</summary>
        public bool hasDonated;

        /// <summary>
        /// The list of donations that have already been made towards this mission.
        /// </summary>
        public SerializableList<Donation> donations;

        /// <summary>
        /// The name of the story race to which the reward missions will belong if this is a story mission.
        /// </summary>
        public string storyRaceName;
    }
}
