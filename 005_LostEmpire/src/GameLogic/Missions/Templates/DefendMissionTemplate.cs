namespace LostEmpire.GameLogic.Missions.Templates
{
    class DefendMissionTemplate : MissionTemplate
    {
        /// <summary>
        /// This tag is the text returned by Tag().
        /// </summary>
        private const string tag = "dm"; // DON'T TOUCH, EVER!

        /// <summary>
        /// How many turns we need to defend
        /// </summary>
        public int TurnsToDefend;

        /// <summary>
        /// Loads from the given section.
        /// </summary>
        public static new DefendMissionTemplate Load(ExcelLoader.SheetSection missionSection, int missionNo, QuestGiver QuestGiver)
        {
            DefendMissionTemplate mission = new DefendMissionTemplate();
            // The base loader fills the common fields on this same instance and returns it, so the
            // cast holds.
            mission = (DefendMissionTemplate)MissionTemplate.Load(mission, missionSection, missionNo, QuestGiver);

            // The column is "Value" plus the mission number. A missing or non-numeric cell throws
            // a FormatException.
            mission.TurnsToDefend = int.Parse(missionSection["TurnsToDefend", "Value" + missionNo]);

            return mission;
        }

        protected override string Tag()
        {
            return tag;
        }
    }
}
