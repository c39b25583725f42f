/*
 * Loads a mission template through the shared MissionTemplate.Load and reports "ttm" as its tag.
 */
using ExcelLoader;

namespace LostEmpire.GameLogic.Missions.Templates
{
    class CombinedForcesMissionTemplate : MissionTemplate
    {
        private const string tag = "ttm";

        public static CombinedForcesMissionTemplate Load(SheetSection missionSection, int missionNo,
                                                        QuestGiver QuestGiver)
        {
            CombinedForcesMissionTemplate mt = new CombinedForcesMissionTemplate();
            // A blank instance goes to the base loader to be filled; the cast throws
            // InvalidCastException if the base returns a different template type.
            mt = (CombinedForcesMissionTemplate)MissionTemplate.Load(mt,missionSection, missionNo, QuestGiver);
            return mt;
        }

        protected override string Tag()
        {
            return tag;
        }
    }
}
