#region

using System;
using System.Collections.Generic;
using ExcelLoader;
using LostEmpire.GameLogic.Diplomacy;
using LostEmpire.GameLogic.Immortals;
using LostEmpire.GameLogic.Missions.Templates;
using LostEmpire.LoadSave.DataElements;

#endregion

namespace LostEmpire.GameLogic.Missions.MissionTypes
{
    internal class CombinedForcesMission : Mission
    {
        #region Fields (2)
        /// <summary>
        ///   Minimum Standing for making a Combined Forces with a Player.
        /// </summary>
        private const int minimumStanding = 40;

        private Player playerToMakeTreatyWith;
        #endregion Fields

        #region Constructors (1)
        public CombinedForcesMission(Player owner, QuestGiver questGiver, CombinedForcesMissionTemplate template)
            : base(owner, questGiver, template)
        {
        }
        #endregion Constructors

        #region Methods (11)
        /// <summary>
        ///   Creates the data for saving.
        /// </summary>
        /// <returns> </returns>
        public override MissionData CreateData()
        {
            CombinedForcesMissionData data = new CombinedForcesMissionData();
            CreateGeneralData(data);
            if (playerToMakeTreatyWith != null)
            {
                data.playerToMakeTreatyWithIndex = playerToMakeTreatyWith.Index;
            }
            else
            {
                // -1 marks "no target" in the saved data. InitData tests for exactly this value
                // before indexing the player list.
                data.playerToMakeTreatyWithIndex = -1;
            }
            return data;
        }

        /// <summary>
        ///   Inits the data.
        /// </summary>
        /// <param name="data"> The data. </param>
        public override void InitData(MissionData data)
        {
            // The base data is restored before the target, so general mission state is in place
            // before this mission's own field is set.
            base.InitData(data);
            CombinedForcesMissionData treatyData = (CombinedForcesMissionData) data;
            if (treatyData.playerToMakeTreatyWithIndex != -1)
            {
                // The saved Index is used directly as a position in modInitiate.players, so
                // restoring relies on players[i] being the player whose Index is i.
                playerToMakeTreatyWith = modInitiate.players[treatyData.playerToMakeTreatyWithIndex];
            }
            else
            {
                playerToMakeTreatyWith = null;
            }
        }

        /// <summary>
        ///   Initializes the mission.
        /// </summary>
        /// <returns> </returns>
        public override bool InitializeMission()
        {
            CombinedForcesMissionTemplate templ = (CombinedForcesMissionTemplate) template;
            //Mission requirements
            playerToMakeTreatyWith = FindTargetPlayer();
            // Returning false means no candidate exists, and no targets or objectives are added.
            if (playerToMakeTreatyWith == null)
            {
                return false;
            }
            //Add missiontargets
            missionTargets.Add(playerToMakeTreatyWith.Capital);
            //Initialize the contact message
            InitializeContactMessage();
            //Initialize missionObjectives
            InitializeMissionObjectives();
            return true;
        }

        /// <summary>
        ///   Update gets called from GameLoop on a per frame base.
        /// </summary>
        public override void Update()
        {
            // The target's death is checked before base.Update, and the early return keeps the
            // base update from running on a mission that has just failed.
            if (!MissionIsStillValid())
            {
                FailMission();
                return;
            }
            base.Update();
        }

        /// <summary>
        ///   Determines whether this mission is still valid.
        /// </summary>
        /// <returns> </returns>
        private bool MissionIsStillValid()
        {
            // This assumes a target was set by InitializeMission or InitData, otherwise it throws
            // on null. Completed has the same precondition.
            if (playerToMakeTreatyWith.Active == PlayerType.Dead)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///   Finds the possible player.
        /// </summary>
        /// <returns> </returns>
        private List<Player> FindPossiblePlayers()
        {
            List<Player> possiblePlayers = new List<Player>();
            Immortal questGom;

            // Any quest giver other than Enais falls through to Bythos.
            if (questGiver == QuestGiver.Enais)
            {
                questGom = modInitiate.EnaisPlayer;
            }
            else
            {
                questGom = modInitiate.BythosPlayer;
            }
            foreach (Player player in modInitiate.ActivePlayers.Values)
            {
                // Candidates must be AI players allied to the quest-giving Immortal that do not
                // already share a Combined Forces pact with the owner.
                if (player != owner && player != owner && player.Active == PlayerType.AI &&
                    !owner.Diplomacy.HasPactWith(player.Index, PactTypes.CombinedForces) &&
                    //The Ally of an Immortal is the enemy of the other one
                    questGom.HasAlliance(player))
                {
                    possiblePlayers.Add(player);
                }
            }
            return possiblePlayers;
        }

        /// <summary>
        ///   Finds the target player.
        /// </summary>
        /// <returns> </returns>
        private Player FindTargetPlayer()
        {
            List<Player> possiblePlayers = FindPossiblePlayers();
            if (possiblePlayers.Count == 0)
            {
                return null;
            }
            //Find best Player to make treaty with
            int actStanding = minimumStanding - 1;
            Player targetPlayer = null;
            foreach (Player player in possiblePlayers)
            {
                int standing = owner.Diplomacy.GetStanding(player);
                // A strict comparison keeps the earlier player on ties. With standings 50, 65, 65
                // the first player at 65 is chosen.
                if (standing > actStanding)
                {
                    actStanding = standing;
                    targetPlayer = player;
                }
            }
            return targetPlayer;
        }

        protected override string SubstituteString(string str)
        {
            string substitution = "";
            // Tokens starting with '*' other than "*PlayerName" become an empty string. Other text
            // is returned unchanged.
            if (str.StartsWith("*"))
            {
                if (str == "*PlayerName")
                {
                    substitution = playerToMakeTreatyWith.Name;
                }
            }
            else
            {
                substitution = str;
            }
            return substitution;
        }

        /// <summary>
        ///   Determines whether this instance is completed.
        /// </summary>
        /// <returns> </returns>
        public override bool Completed()
        {
            if (owner.Diplomacy.HasPactWith(playerToMakeTreatyWith.Index, PactTypes.CombinedForces))
            {
                return true;
            }
            return false;
        }

        protected override void InitializeMissionObjectives()
        {
            objectives = new List<MissionObjectiveDisplay>();
            //Load Objectives
            Dictionary<string, SheetSectionLanguage> objectivesSection =
                SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_MissionObjectives"],
                                                             GameData.Language);
            //Combined Forces
            SheetSectionLanguage combinedForces = objectivesSection["CombinedForcesMission"];
            List<string> combinedForcesBody = ExtractBody(combinedForces.LanguageList["0"]);
            string combinedForcesObjective = "";
            foreach (string str in combinedForcesBody)
            {
                if (str.StartsWith("*"))
                {
                    combinedForcesObjective += SubstituteString(str);
                }
                else
                {
                    combinedForcesObjective += str;
                }
            }
            objectives.Add(new MissionObjectiveDisplay(combinedForcesObjective, false));
        }

        public override bool IsApplicable(uint currentMissionLevel)
        {
            if (!base.IsApplicable(currentMissionLevel))
            {
                return false;
            }
            // This uses the same candidate filter as FindTargetPlayer, so an applicable mission
            // has at least one candidate when it is checked; FindTargetPlayer still refuses one
            // below the minimum standing.
            if (FindPossiblePlayers().Count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion Methods
    }
}
