using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Missions.Templates;
using ExcelLoader;
using LostEmpire.GameLogic.Science;
using LostEmpire.GameLogic.Immortals;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Missions.MissionTypes
{
    /// <summary>
    /// Asks the player to raise one science to a target level; the science and level are chosen at
    /// random when the mission starts.
    /// </summary>
    class ResearchMission : Mission
    {
        IScience science;
        uint level;
        ScienceProbs scienceProbs;

        /// <summary>
        /// Creates a new instance of the ResearchMission.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="questGiver"></param>
        /// <param name="template"></param>
        public ResearchMission(Player owner, QuestGiver questGiver, ResearchMissionTemplate template, ScienceProbs scienceProbs)
            :base(owner,questGiver,template)
        {
            this.scienceProbs = scienceProbs;
        }

        public override MissionData CreateData()
        {
            ResearchMissionData data = new ResearchMissionData();
            CreateGeneralData(data);

            // -1 stands for "no science chosen" in saved data, and InitData reads it back the same
            // way.
            if (science != null)
                data.scienceIndex = science.Data.ID;
            else
                data.scienceIndex = -1;

            data.level = level;
            return data;
        }

        public override void InitData(MissionData data)
        {
            base.InitData(data);
            ResearchMissionData rmData = (ResearchMissionData)data;

            if (rmData.scienceIndex != -1)
                science = owner.AllSciences[rmData.scienceIndex];
            else
                science = null;
            level = rmData.level;
        }

        /// <summary>
        /// Initializes the mission active for the respective player.
        /// </summary>
        public override bool InitializeMission()
        {
            ResearchMissionTemplate template = (ResearchMissionTemplate)this.template;

            // Set research target level for the mission
            level = template.ResearchLevel + (uint)modInitiate.Random.Next(0, (int)template.LevelRandomAdd+1);

            // Determine science area
            Sci_Areas area = scienceProbs.ChooseRandomScienceAreaFromProbs(this.questGiver,(int) template.ScienceProbRef);            
            
            // Set science target
            this.science = scienceProbs.ChooseRandomValidScience(owner, area);
            // Nothing unlocked in that area yet: no research mission this time.
            if (science == null)
                return false;

            //make sure the level isn't already reached, in the worst case hole all science is already at the target level, in this
            // case increase the value
            if (science.Level >= level)
                level = (uint)science.Level + 1;
           


            // Create objectives
            InitializeMissionObjectives();

            // Create contact message
            InitializeContactMessage();
            return true;
        }

        /// <summary>
        /// Assumes a science has been set by InitializeMission or InitData.
        /// </summary>
        public override bool Completed()
        {
            if (science.Level >= level)
                return true;
            else
                return false;
        }

        protected override void InitializeMissionObjectives()
        {
            this.objectives = new List<MissionObjectiveDisplay>();

            // Specify language sheet sections for the objects
            Dictionary<string, SheetSectionLanguage> languageStrings = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_MissionObjectives"], GameData.Language);
            SheetSectionLanguage sectionObjective1 = languageStrings["ResearchMission"];

            List<string> bodyPieces = ExtractBody(sectionObjective1.LanguageList["0"]);
            string body = "";
            foreach (string str in bodyPieces)
            {
                if (str.StartsWith("*"))
                    body += SubstituteString(str);
                else
                    body += str;
            }
            objectives.Add(new MissionObjectiveDisplay(body, false));
        }

        /// <summary>
        /// Any placeholder it does not recognise becomes an empty string.
        /// </summary>
        protected override string SubstituteString(string str)
        {
            if (str == "*ScienceName")
                return science.Data.Name;
            else if (str == "*Level")
                return "" + level;

            return "";
        }

        public override bool IsApplicable(uint currentMissionLevel)
        {
            return base.IsApplicable(currentMissionLevel);
        }
    }
}
