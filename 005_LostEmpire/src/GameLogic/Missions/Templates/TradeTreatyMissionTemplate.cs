/*
 * Mission template for trade treaties: the shared MissionTemplate.Load reads it, and this type
 * supplies its tag.
 */
using ExcelLoader;

namespace LostEmpire.GameLogic.Missions.Templates
{
    class TradeTreatyMissionTemplate : MissionTemplate
    {
        private const string tag = "ttm";
        /// <summary>
        /// The new instance is handed to the base loader and the result is cast back; the cast
        /// throws InvalidCastException if a different type is returned.
        /// </summary>
        new public static TradeTreatyMissionTemplate Load(SheetSection missionSection, int missionNo, QuestGiver QuestGiver)
        {
            TradeTreatyMissionTemplate mission = new TradeTreatyMissionTemplate();
            
            mission = (TradeTreatyMissionTemplate)MissionTemplate.Load(mission, missionSection, missionNo, QuestGiver);
            
            return mission;
        }

        protected override string Tag()
        {
            // Distinguishes this template type to the shared loading code.
            return TradeTreatyMissionTemplate.tag;
        }
    }
}
