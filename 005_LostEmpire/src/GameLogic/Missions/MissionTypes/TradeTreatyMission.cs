using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.Missions.Templates ;
using ExcelLoader ;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Missions.MissionTypes
{
    // 
    // A mission where you are asked to establish a trade treaty with the closest known minor race
    // you cannot trade with yet.
    //
    class TradeTreatyMission : Mission
    {
        /// <summary>
        /// Stays null until InitializeMission picks a race or InitData restores one from a save.
        /// </summary>
        private Player playerToMakeTreatyWith;

        public TradeTreatyMission(Player owner, QuestGiver questGiver, TradeTreatyMissionTemplate template)
            : base(owner, questGiver, template)
        {

        }

        /// <summary>
        /// Generates the Mission Data to save with.
        /// </summary>
        /// <returns>the data</returns>
        public override MissionData CreateData()
        {
            TradeTreatyMissionData data = new TradeTreatyMissionData();
            CreateGeneralData(data);
            if (playerToMakeTreatyWith != null)
            {
                data.playerToMakeTreatyWithIndex = playerToMakeTreatyWith.Index;
            }
            else
            {
                // -1 means no target; InitData checks for this same value, so both must stay in
                // step.
                data.playerToMakeTreatyWithIndex = -1; //invalid index
            }
            return data;
        }

        /// <summary>
        /// Initializes the mission from the saved data
        /// </summary>
        /// <param name="data">the data</param>
        public override void InitData(MissionData data)
        {
            base.InitData(data);
            TradeTreatyMissionData ttData = (TradeTreatyMissionData)data;
            if (ttData.playerToMakeTreatyWithIndex != -1)
            {
                // The saved Index is used as a position in modInitiate.players, so it must match
                // that list after loading.
                this.playerToMakeTreatyWith = modInitiate.players[ttData.playerToMakeTreatyWithIndex];
            }
            else
            {
                this.playerToMakeTreatyWith = null;
            }

        }


        /// <summary>
        /// Initializes the mission, using the Template.
        /// </summary>
        /// <returns></returns>
        public override bool InitializeMission()
        {
            TradeTreatyMissionTemplate ttTemplate = (TradeTreatyMissionTemplate)this.template; //the template we use this time

            playerToMakeTreatyWith = this.FindTargetPlayer();

            if (playerToMakeTreatyWith == null) // no player to make trade treaty with
                return false;

            missionTargets.Add(playerToMakeTreatyWith.Capital);

            InitializeContactMessage();
            InitializeMissionObjectives();

            return true;
        }

        public override void Update()
        {
            // Validity is checked before base.Update, so a dead target fails the mission and the
            // base update is skipped.
            if (this.MissionIsStillValid())
            {
                //all's well mission wise
                base.Update();
                return;
            }

            //mission not valid if here
            FailMission();
        }

        /// <summary>
        /// Tests if the mission is still a valid one.
        /// </summary>
        /// <returns>if it is still valid</returns>
        private bool MissionIsStillValid()
        {
            if (playerToMakeTreatyWith.Active == PlayerType.Dead)
            {
                //player dead. Mission no more
                return false;
            }
			//player is alive
            return true;
        }

        private List<Player> FindPossiblePlayers()
        {
            List<Player> potential = new List<Player>();
            foreach (Player p in modInitiate.MinorRaces.Values)
            {
                // Only living minor races the owner already knows and cannot trade with yet count
                // as candidates.
                if (p.Active == PlayerType.MinorRace && this.owner.KnowsPlayer(p)
                    && !this.owner.CanEstablishTradeRoutes(p))
                {
                    potential.Add(p);
                }
            }
            return potential;
        }

        private Player FindTargetPlayer()
        {
            List<Player> potential = this.FindPossiblePlayers();

            if (potential.Count == 0)
            {
                //no possible races to make treaty with
                return null;
            }

            float closestDelta = float.MaxValue;
            Player closest = null;
            foreach (Player p in potential)
            {
                // Squared distance ranks capitals the same as true distance without a square root,
                // e.g. offsets of 3 and 4 compare as 9 and 16.
                float distDelta = (p.Capital.Position - this.owner.Capital.Position).LengthSq();
                // Strict less-than means a tie keeps the race found first in MinorRaces order.
                if (distDelta < closestDelta)
                {
                    closestDelta = distDelta;
                    closest = p;
                }
            }

            return closest;
        }


        protected override string SubstituteString(string str)
        {
            string ret = "";
            //values we are going to substitute
            if (str.StartsWith("*"))
            {
                //special word to be substituted
                if (str == "*PlayerName")
                {
                    // Any other word starting with "*" becomes an empty string.
                    ret = this.playerToMakeTreatyWith.Name;
                }
            }
            else
            {
                ret = str;
            }

            return ret;         
        }

        public override bool Completed()
        {
            // The mission counts as done once trade with the target becomes possible, however the
            // treaty came about.
            if (owner.CanEstablishTradeRoutes(playerToMakeTreatyWith))
            {
                return true;
            }
            return false;
        }


        protected override void InitializeMissionObjectives()
        {
            this.objectives = new List<MissionObjectiveDisplay>();

            Dictionary<string, SheetSectionLanguage> sectionsLanguage =
                SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_MissionObjectives"],
			                                             GameData.Language);
            SheetSectionLanguage section = sectionsLanguage["TradeTreatyMission"];

            List<string> rawBody = ExtractBody(section.LanguageList["0"]);
			string bodyText = "";
            foreach (string str in rawBody)
            {
                // Words starting with "*" are placeholders filled in by SubstituteString; other
                // words are copied unchanged.
                if (str.StartsWith("*"))
                {
                    bodyText += this.SubstituteString(str);
                }
                else
                {
                    bodyText += str ;
                }
            }
            this.objectives.Add(new MissionObjectiveDisplay(bodyText, false));
        }


        public override bool IsApplicable(uint currentMissionLevel)
        {
            if (!base.IsApplicable(currentMissionLevel))
            {
                return false;
            }
            // This uses the same filter as the target search, so the mission is offered only when
            // InitializeMission can find a race.
            if (this.FindPossiblePlayers().Count > 0)
            {
                return true;
            }
            return false;
        }
    }
}
