/*
 * Reads a ship-donation mission template from a sheet section. The shared fields come through
 * MissionTemplate.Load; then ship count, random addition and hull class are read. An equipment
 * requirement is added only for each Sci_Areas name present as a column, and Tag marks the
 * template as "sdm".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExcelLoader;        

namespace LostEmpire.GameLogic.Missions.Templates
{     
    class ShipDonationMissionTemplate : MissionTemplate
    {
        private const string tag = "sdm";

        public uint ShipCount;
        public HullClasses ShipClass;
        public uint RandomAdd;
        /// <summary>
        /// Has keys only for areas found as columns, so indexing an absent area throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<Sci_Areas, uint> EquipmentReqs;

        #region static MissionTemplate Load(SheetSection missionSection, int missionNo)
        public static ShipDonationMissionTemplate Load(SheetSection missionSection, int missionNo, QuestGiver QuestGiver)
        {
            ShipDonationMissionTemplate template = new ShipDonationMissionTemplate();
            // The base Load's result is cast back to this type before the specific fields are set
            // on it.
            template = (ShipDonationMissionTemplate)MissionTemplate.Load(template, missionSection, missionNo, QuestGiver);

            // Cells are keyed by "Value" plus missionNo, so missionNo 3 reads "Value3".
            // UInt32.Parse throws on an empty or non-numeric cell, unlike the TryParse used in
            // RewardLevel.
            template.ShipCount = UInt32.Parse(missionSection["ShipCount", "Value" + missionNo]);
            template.RandomAdd = UInt32.Parse(missionSection["RandomAdd", "Value" + missionNo]);
            // Enum.Parse is case-sensitive here and throws if the text names no HullClasses
            // member.
            template.ShipClass = (HullClasses)Enum.Parse(typeof(HullClasses), missionSection["ShipClass", "Value" + missionNo]);
            
            template.EquipmentReqs = new Dictionary<Sci_Areas, uint>();
            foreach (Sci_Areas value in Enum.GetValues(typeof(Sci_Areas)))
            {
                if (missionSection.ColumnNames.Contains(value.ToString())) // i.e. "ShipClass" column can be in SDM mission template section
                {
                    uint amount = UInt32.Parse(missionSection[value.ToString(), "Value" + missionNo]);
                    template.EquipmentReqs[value] = amount;
                }
            }

            return template;
        }
        #endregion

        protected override string Tag()
        {
            return tag;
        }
    }
}
