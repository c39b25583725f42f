using LostEmpire.GameLogic.Missions;
using ExcelLoader;
namespace LostEmpire.GameLogic.Missions.Templates
{
    /// <summary>
    /// Creation of Research Mission could be used for special reward missions
    /// Science is randomly chosen from all sciences available with propability decided by ScienceProbRef
    /// </summary>
    internal class ResearchMissionTemplate : MissionTemplate
    {
        /// <summary>
        /// Short tag returned by Tag(); the base template code uses it to identify research
        /// missions.
        /// </summary>
        private const string tag = "rm";

        /// <summary>
        /// Gets or sets the level to which the science must be raised.
        /// </summary>
        public uint ResearchLevel;

        /// <summary>
        /// Gets or sets the factor by which the level can be increased by the mission generator.
        /// </summary>
        public uint LevelRandomAdd;

        /// <summary>
        /// Gets or sets the propabillity used for random choosing of science 
        /// </summary>
        public uint ScienceProbRef;

        /// <summary>
        /// Creates a new ResearchMissionTemplate and initializes it with
        /// data from a mission excel sheet section.
        /// </summary>
        /// <param name="missionSection">The excel sheet section containing the information about
        /// the mission witin a story excel sheet file.</param>
        public static ResearchMissionTemplate Load(SheetSection missionSection, int missionNo, QuestGiver QuestGiver)
        {
            // The base Load fills the shared fields on the instance passed in, so a concrete
            // instance must exist before the research-specific fields are read.
            ResearchMissionTemplate template = new ResearchMissionTemplate();
            template = Load(template, missionSection, missionNo, QuestGiver) as ResearchMissionTemplate;
            // All three values are read from the column "Value" + missionNo, so mission 2 reads
            // column "Value2". uint.Parse throws on a blank or negative cell.
            template.ResearchLevel = uint.Parse(missionSection["ResearchLevel", "Value" + missionNo]);
            template.LevelRandomAdd = uint.Parse(missionSection["LevelRandomAdd", "Value" + missionNo]);
            // The sheet row is named "ScienceProbs" while the field is ScienceProbRef, so renaming
            // either one breaks loading.
            template.ScienceProbRef = uint.Parse(missionSection["ScienceProbs", "Value" + missionNo]);
            return template;
        }

        protected override string Tag()
        {
            return tag;
        }
    }
}
