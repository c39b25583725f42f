/*
 * Builds a collect mission from a spreadsheet section: the shared MissionTemplate loader fills the
 * common fields, then this mission's race is read and parsed into AttackRaceTypes.
 */
using System;

namespace LostEmpire.GameLogic.Missions.Templates
{
    class CollectMissionTemplate : MissionTemplate
    {
        private const string tag = "cm";

        public AttackRaceTypes RaceType;

        public static CollectMissionTemplate Load(ExcelLoader.SheetSection missionSection, int missionNo, QuestGiver QuestGiver)
        {
            CollectMissionTemplate mission = new CollectMissionTemplate();
            mission = (CollectMissionTemplate)MissionTemplate.Load(mission, missionSection, missionNo, QuestGiver);
            // For missionNo 3 the lookup uses the key pair "Race", "Value3".
            string raceType = missionSection["Race", "Value" + missionNo];
            // Enum.Parse is case-sensitive here and throws if the cell holds no matching name.
            mission.RaceType = (AttackRaceTypes)Enum.Parse(typeof(AttackRaceTypes), raceType);
            return mission;
        }

        protected override string Tag()
        {
            return tag;
        }
    }
}
