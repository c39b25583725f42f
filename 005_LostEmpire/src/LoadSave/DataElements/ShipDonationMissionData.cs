using System;
using LostEmpire.GameLogic;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>This is the data that must get saved for story ship donation missions.</summary>
    [Serializable]
    public class ShipDonationMissionData : MissionData
    {
        /// <summary>The index of the system to which the ships must get donated.</summary>
        public int donationSystemIndex;

        /// <summary>True iff the player has donated ships to this mission.</summary>
        public bool hasDonated;

        /// <summary>
        /// The number of ships the player must donated.
        /// </summary>
        public uint shipCount;

        /// <summary>
        /// The class the ships the player must donate belongs to.
        /// </summary>
        public HullClasses shipClass;

        /// <summary>
        /// Index of enum EquipmentType an equipment requirement
        /// </summary>
        public int[] equipmentRequirementsEnumIndex;

        /// <summary>
        /// Index of science the player must have to equip ship with an equipment
        /// </summary>
        public int[] equipmentRequirementsScienceIndices;

        /// <summary>
        /// Amount of equipment of a type that must be equipped
        /// </summary>
        public int[] equipmentRequirementsAmount;
    }
}
