/*
 * Builds a mission that asks the owner to bring a fleet to a chosen star system. InitializeMission
 * picks a random player of the kind the template's race type selects who is at war with the owner.
 * It takes that player's owned system nearest their capital as the target, then builds the contact
 * message and the objective text. Completed reports success once any owner fleet is at that
 * system. CreateData and InitData save and restore the target as its index into modInitiate.Stars,
 * with -1 meaning no target.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using LostEmpire.LoadSave;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.Missions.Templates;
using ExcelLoader;

namespace LostEmpire.GameLogic.Missions.MissionTypes
{
    class CollectMission : Mission
    {
        // ------------------------------------------------------------
        #region Fields
        private PlanetarySystem systemToCollectAt;
        #endregion // end of Fields

        // ------------------------------------------------------------
        #region Construction

        public CollectMission(Player owner, QuestGiver questGiver, CollectMissionTemplate template):base(owner, questGiver, template)
		{
		}
		#endregion // end of Construction

		#region Methods
		/// <summary>
		/// CreateGeneralData fills the shared mission fields first, then the target's index is
		/// stored. It is -1 when no target is set, for example after InitializeMission failed.
		/// </summary>
		public override MissionData CreateData()
        {
            CollectMissionData data = new CollectMissionData();

            this.CreateGeneralData(data);

            if (this.systemToCollectAt != null)
            {
                data.systemToCollectAtIndex = this.systemToCollectAt.Index;
            }
            else
            {
                data.systemToCollectAtIndex = -1;
            }

            return data;
        }

        public override void InitData(MissionData data)
        {
            base.InitData(data);

            // The cast expects data produced by a CollectMission's CreateData; any other
            // MissionData subtype throws InvalidCastException.
            CollectMissionData collectData = (CollectMissionData)data;

            if (collectData.systemToCollectAtIndex != -1)
            {
                // The saved Index is used as a position in modInitiate.Stars, so restoring needs
                // that collection in the same order as when it was saved.
                this.systemToCollectAt = modInitiate.Stars[collectData.systemToCollectAtIndex];
            }
            else
            {
                this.systemToCollectAt = null;
            }
        }

        public override bool InitializeMission()
        {
            CollectMissionTemplate missionTemplate = (CollectMissionTemplate)this.template;
            List<Player> validPlayers = FindValidPlayers();

            // With nobody of the required kind at war with the owner, the mission cannot start.
            if (validPlayers.Count <= 0)
            {
                return false;
            }
            
            // Next's upper bound is exclusive, so with 3 candidates the index is 0, 1 or 2.
            Player playerToGiveMissionTo = validPlayers[modInitiate.Random.Next(0, validPlayers.Count)];

            this.systemToCollectAt = FindSystemCloseToCapital(playerToGiveMissionTo);
            // Null when the chosen player owns no system other than their capital.
            if (this.systemToCollectAt == null)
            {
                return false;
            }
            this.missionTargets.Add(this.systemToCollectAt);

            // Both steps read systemToCollectAt through SubstituteString, so the target must be
            // set before them.
            this.InitializeContactMessage();
            this.InitializeMissionObjectives();

            return true;
        }

        /// <summary>
        /// Compares squared distances, which order systems the same way as real distances without a
        /// square root. With squared distances 9 and 4, the system at 4 wins. Because the test is
        /// strict, the first of two equal systems is kept.
        /// </summary>
        private PlanetarySystem FindSystemCloseToCapital(Player playerToFindSystemAt)
        {
            PlanetarySystem foundSystem = null;
            float smallestDistToCapital = float.MaxValue;
            float distToCapital;
            foreach (PlanetarySystem system in playerToFindSystemAt.OwnedSystems.Values)
            {
                // The capital itself is skipped, and its Position is read for every other system,
                // so the player needs a capital.
                if (system != playerToFindSystemAt.Capital)
                {
                    distToCapital = Vector3.LengthSq(system.Position - playerToFindSystemAt.Capital.Position);
                    if (distToCapital < smallestDistToCapital)
                    {
                        smallestDistToCapital = distToCapital;
                        foundSystem = system;
                    }
                }
            }
            return foundSystem;
        }

        /// <summary>
        /// A token starting with * is replaced by the target's owner name or the target's name. An
        /// unrecognised * token yields an empty string. Any other text is returned unchanged. The
        /// target must be set before this is called.
        /// </summary>
        protected override string SubstituteString(string str)
        {
            string strToReturn = "";
            if (str.StartsWith("*"))
            {
                if (str == "*PlayerName")
                {
                    strToReturn = this.systemToCollectAt.Owner.Name;
                }
                else if (str == "*SystemName")
                {
                    strToReturn = this.systemToCollectAt.Name;
                }
            }
            else
            {
                strToReturn = str;
            }
            return strToReturn;
        }

        public override bool Completed()
        {
            // Success as soon as any one of the owner's fleets is at the target system.
            foreach (Fleet fleet in this.owner.OwnedFleets.Values)
            {
                if (fleet.AtPlanetarySystem == this.systemToCollectAt)
                {
                    return true;
                }
            }

            return false;
        }

        protected override void InitializeMissionObjectives()
        {
            this.objectives = new List<MissionObjectiveDisplay>();

            // The objectives sheet is loaded and parsed on every call. The body of entry "0" of
            // the CollectMission section is joined into one objective string after its * tokens
            // are substituted.
            Dictionary<string, SheetSectionLanguage> sections = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_MissionObjectives"], GameData.Language);
            SheetSectionLanguage sectionLanguage = sections["CollectMission"];
            List<string> lstrings = ExtractBody(sectionLanguage.LanguageList["0"]);
            string notCollectedObjective = "";
            foreach (string strObjective in lstrings)
            {
                if (strObjective.StartsWith("*"))
                {
                    notCollectedObjective += this.SubstituteString(strObjective);
                }
                else
                {
                    notCollectedObjective += strObjective;
                }
            }

            this.objectives.Add(new MissionObjectiveDisplay(notCollectedObjective, false));
        }

        public override bool IsApplicable(uint currentMissionLevel)
        {
            // Needs both the base level check and at least one valid player, the same player test
            // InitializeMission repeats.
            if (base.IsApplicable(currentMissionLevel))
            {
                if (FindValidPlayers().Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the template's race type to a PlayerType: Minor gives MinorRace and Major gives AI.
        /// Any other type gives the side opposite the quest giver: Bythos gives Enais, and every
        /// other quest giver gives Bythos.
        /// </summary>
        private List<Player> FindValidPlayers()
        {
            CollectMissionTemplate missionTemplate = (CollectMissionTemplate)this.template;

            List<Player> playersToReturn = new List<Player>();
            PlayerType playerActiveToConsider;

            if (missionTemplate.RaceType == AttackRaceTypes.Minor)
            {
                playerActiveToConsider = PlayerType.MinorRace;
            }
            else if(missionTemplate.RaceType == AttackRaceTypes.Major)
            {
                playerActiveToConsider = PlayerType.AI;
            }
            else
            {
                if (this.QuestGiver == QuestGiver.Bythos)
                {
                    playerActiveToConsider = PlayerType.Enais;
                }
                else
                {
                    playerActiveToConsider = PlayerType.Bythos;
                }
            }

            foreach (Player playerToExamineIfAtWar in modInitiate.ActivePlayers.Values)
            {
                // Active holds the player's PlayerType here; only players of the mapped type are
                // then checked for war with the owner.
                if (playerToExamineIfAtWar.Active == playerActiveToConsider)
                {
                    bool atWarWithPlayer = playerToExamineIfAtWar.Diplomacy.IsAtWar(this.owner);
                    if (atWarWithPlayer)
                    {
                        playersToReturn.Add(playerToExamineIfAtWar);
                    }
                }
            }

            return playersToReturn;
        }
        #endregion // end of Methods
    }
}
