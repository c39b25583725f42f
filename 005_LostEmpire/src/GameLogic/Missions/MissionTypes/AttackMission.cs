/*
 * Sets up, tracks, saves and restores a mission in which the owner must destroy an enemy fleet or
 * take enemy systems. IsApplicable tests whether the template's race and target type can be met at
 * all, and InitializeMission then picks a player and concrete targets, flags them as mission
 * targets and builds the objective and contact text. Completed is polled afterwards and unflags
 * each target as it falls. CreateData and InitData store players, fleets and systems as indices
 * into the modInitiate players, Fleets and Stars lists. Objective text comes from a language sheet
 * whose asterisk placeholders SubstituteString fills from the chosen player and targets.
 */
using System;
using System.Collections.Generic;

using LostEmpire.GameLogic.Missions.Templates;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.LoadSave.SerializationHelpers;

using ExcelLoader;

namespace LostEmpire.GameLogic.Missions.MissionTypes
{
    /// <summary>
    /// Expects its template to be an AttackMissionTemplate, since several methods cast it to that
    /// type.
    /// </summary>
    class AttackMission : Mission
    {
        #region Fields

        /// <summary>
        /// Each entry is either a FleetAttackTarget or a SystemAttackTarget, and the other methods
        /// branch only on those two types.
        /// </summary>
        List<AttactTarget> attackTargets;
        /// <summary>
        /// Null when no player has been chosen, and saved as index -1 in that case.
        /// </summary>
        Player playerToAttack;

        #endregion

        #region Constructors

        public AttackMission(Player owner, QuestGiver questGiver, AttackMissionTemplate template)
            : base(owner, questGiver, template)
        {
        }

        #endregion

        #region Data Handling

        /// <summary>
        /// Writes the shared fields through CreateGeneralData, then the player index, then each
        /// target's own data object in list order.
        /// </summary>
        public override MissionData CreateData()
        {
            AttackMissionData data = new AttackMissionData();
            CreateGeneralData(data);

            if (playerToAttack != null)
            {
                data.playerToAttackIndex = playerToAttack.Index;
            }
            else
            {
                data.playerToAttackIndex = -1;
            }
            // The saved list is always created, so it is never null even when attackTargets was
            // never set.
            data.attackTargets = new SerializableList<AttackTargetData>();
            if (attackTargets != null)
            {
                foreach (AttactTarget target in attackTargets)
                {
                    data.attackTargets.Add(target.CreateData());
                }
            }

            return data;
        }

        /// <summary>
        /// Reverses CreateData; the saved indices are looked up directly in modInitiate, so those
        /// lists must already be loaded and in the same order as when saved.
        /// </summary>
        public override void InitData(MissionData data)
        {
            base.InitData(data);
            AttackMissionData locData = (AttackMissionData)data;

            if (locData.playerToAttackIndex != -1)
            {
                playerToAttack = modInitiate.players[locData.playerToAttackIndex];
            }
            else
            {
                playerToAttack = null;
            }

            // A mission that is not Active gets an empty target list and keeps none of its saved
            // targets.
            if (status != QuestStatus.Active)
            {
                attackTargets = new List<AttactTarget>();
                return;
            }

            // When the saved list is empty, attackTargets is not reassigned here.
            if (locData.attackTargets.Count > 0)
            {
                attackTargets = new List<AttactTarget>();
                foreach (AttackTargetData targetData in locData.attackTargets)
                {
                    // Any data that is not FleetAttackTargetData is cast to
                    // SystemAttackTargetData, so a different subtype would throw an
                    // InvalidCastException.
                    if (targetData is FleetAttackTargetData)
                    {
                        FleetAttackTargetData fleetData = (FleetAttackTargetData)targetData;
                        attackTargets.Add(new FleetAttackTarget(fleetData.raceType,
                            modInitiate.players[fleetData.playerToAttackIndex],
                            modInitiate.Fleets[fleetData.fleetIndex]));
                    }
                    else
                    {
                        SystemAttackTargetData systemData = (SystemAttackTargetData)targetData;
                        attackTargets.Add(new SystemAttackTarget(systemData.raceType,
                            modInitiate.players[systemData.playerToAttackIndex],
                            modInitiate.Stars[systemData.SystemIndex]));
                    }
                }
            }
        }

        #endregion

        #region Init

        /// <summary>
        /// Returns false when the needed fleet, system or capital cannot be found, and true
        /// otherwise; both lists are reset first so a repeated call does not add to the old
        /// targets.
        /// </summary>
        public override bool InitializeMission()
        {
            attackTargets = new List<AttactTarget>();
            missionTargets.Clear();

            AttackMissionTemplate locTemplate = (AttackMissionTemplate)template;

            playerToAttack = FindPlayerToAttack(locTemplate.attackRaceType, 
                locTemplate.attackTargetType);
            if (locTemplate.attackTargetType == 
                AttackTargetTypes.SingleFleet)
            {
                Fleet fleetToAttack = FindFleetToAttack(playerToAttack);
                FleetAttackTarget target = new FleetAttackTarget(locTemplate.attackRaceType,
                    playerToAttack, fleetToAttack);
                // A victim without fleets makes the mission unable to start.
                if (fleetToAttack == null)
                {
                    return false;
                }

                attackTargets.Add(target);
            }
            else if (locTemplate.attackTargetType == AttackTargetTypes.SingleSystem)
            {
                PlanetarySystem systemToAttack = FindSystemToAttack(playerToAttack);
                SystemAttackTarget target = new SystemAttackTarget(locTemplate.attackRaceType,
                    playerToAttack, systemToAttack);
                if (systemToAttack == null)
                {
                    return false;
                }

                attackTargets.Add(target);
            }
            else
            {
                // AllSystems adds one target per owned system; a player with no systems yields an
                // empty list, yet the method still returns true.
                if (locTemplate.attackTargetType == AttackTargetTypes.AllSystems)
                {
                    foreach (PlanetarySystem system in playerToAttack.OwnedSystems.Values)
                    {
                        SystemAttackTarget target = new SystemAttackTarget(locTemplate.attackRaceType,
                            playerToAttack, system);
                        attackTargets.Add(target);
                    }
                }
                else if (locTemplate.attackTargetType == AttackTargetTypes.CapitalSystem)
                {
                    if (playerToAttack.Capital == null)
                    {
                        return false;
                    }

                    PlanetarySystem system = playerToAttack.Capital;
                    SystemAttackTarget target = new SystemAttackTarget(locTemplate.attackRaceType,
                        playerToAttack, system);
                    attackTargets.Add(target);
                }
            }

            // Copies each target's game object into missionTargets so that the fleet or system
            // itself can carry the IsMissionTarget flag.
            foreach (AttactTarget target in attackTargets)
            {
                if (target is SystemAttackTarget)
                {
                    missionTargets.Add(((SystemAttackTarget)target).system);
                }
                else if (target is FleetAttackTarget)
                {
                    missionTargets.Add(((FleetAttackTarget)target).fleet);
                }
            }
            foreach (IMissionTarget target in missionTargets)
            {
                target.IsMissionTarget = true;
            }

            // Runs last because SubstituteString reads playerToAttack and attackTargets[0].
            InitializeMissionObjectives();
            InitializeContactMessage();
            return true;
        }

        /// <summary>
        /// Aims for an enemy fleet worth 40% of the owner's total attack power. Example: owner
        /// fleets of 100 and 150 give 250, so the target is 100; enemy fleets of 60, 130 and 95
        /// differ by 40, 30 and 5, so the 95 fleet is picked. Because the comparison is strict,
        /// ties keep the first fleet found, and the result is null when the victim has no fleets.
        /// </summary>
        Fleet FindFleetToAttack(Player playerToAttack)
        {
            int totalAttackPower = 0;
            foreach (Fleet fleet in owner.OwnedFleets.Values)
            {
                totalAttackPower += fleet.AttackPower;
            }

            float factor = 0.4f;
            // The cast truncates, so a total of 251 gives 100.4, which becomes 100.
            int attackPowerTarget = (int)(totalAttackPower * factor);
            Fleet fleetToAttack = null;
            int smallestDif = int.MaxValue;
            foreach (Fleet fleet in playerToAttack.OwnedFleets.Values)
            {
                int dif = Math.Abs(fleet.AttackPower - attackPowerTarget);
                if (dif < smallestDif)
                {
                    smallestDif = dif;
                    fleetToAttack = fleet;
                }
            }

            return fleetToAttack;
        }

        /// <summary>
        /// Picks uniformly at random among the victim's owned systems; Next excludes its upper
        /// bound, so every index from 0 to Count-1 is possible. Returns null when the player owns
        /// none.
        /// </summary>
        PlanetarySystem FindSystemToAttack(Player playerToAttack)
        {
            PlanetarySystem systemToAttack = null;

            List<PlanetarySystem> systemsToAttack = new List<PlanetarySystem>();
            foreach (PlanetarySystem system in playerToAttack.OwnedSystems.Values)
            {
                systemsToAttack.Add(system);
            }

            if (systemsToAttack.Count > 0)
            {
                systemToAttack = systemsToAttack[modInitiate.Random.Next(0, systemsToAttack.Count)];
            }

            return systemToAttack;
        }

        /// <summary>
        /// Builds the candidate pool by race type: Minor means MinorRace players, Major means AI
        /// players, and Immortal means Enais players when the giver is Bythos and Bythos players
        /// otherwise. A player the owner already knows is preferred, chosen at random; failing
        /// that, the candidate whose capital is nearest the owner's capital is taken. Returns null
        /// when the pool is empty.
        /// </summary>
        Player FindPlayerToAttack(AttackRaceTypes raceType, AttackTargetTypes targetType)
        {
            List<Player> players = null;

            if (raceType == AttackRaceTypes.Minor)
            {
                players = GetAllActivePlayersOfCertainType(PlayerType.MinorRace);
            }
            if (raceType == AttackRaceTypes.Major)
            {
                players = GetAllActivePlayersOfCertainType(PlayerType.AI);
            }
            if (raceType == AttackRaceTypes.Immortal)
            {
                if (questGiver == QuestGiver.Bythos)
                {
                    players = GetAllActivePlayersOfCertainType(PlayerType.Enais);
                }
                else
                {
                    players = GetAllActivePlayersOfCertainType(PlayerType.Bythos);
                }
            }

            if (targetType == AttackTargetTypes.SingleFleet)
            {
                // The pool is copied, cleared and refilled in place, so for SingleFleet it keeps
                // only players that own at least one fleet.
                List<Player> removePlayers = new List<Player>(players);
                players.Clear();
                foreach (Player player in removePlayers)
                {
                    if (player.OwnedFleets.Count > 0)
                    {
                        players.Add(player);
                    }
                }
            }

            List<Player> knownPlayers = new List<Player>(players);
            knownPlayers = GetAllKnownPlayers(players);
            if (knownPlayers.Count > 0)
            {
                return knownPlayers[modInitiate.Random.Next(0, knownPlayers.Count)];
            }

            if (players.Count > 0)
            {
                Player nearestPlayer = null;
                float leastDistance = float.MaxValue;
                float distance;
                foreach (Player player in players)
                {
                    // Squared length ranks players the same way as true distance without a square
                    // root; the owner and every candidate need a non-null Capital here.
                    distance = (owner.Capital.Position - player.Capital.Position).LengthSq();
                    if (distance < leastDistance)
                    {
                        nearestPlayer = player;
                        leastDistance = distance;
                    }
                }
                return nearestPlayer;
            }

            return null;
        }

        /// <summary>
        /// Keeps the non-null players that the owner knows, in their original order.
        /// </summary>
        List<Player> GetAllKnownPlayers(List<Player> players)
        {
            List<Player> locList = new List<Player>();
            foreach (Player player in players)
            {
                if (player != null && owner.KnowsPlayer(player) == true)
                {
                    locList.Add(player);
                }
            }

            return locList;
        }

        /// <summary>
        /// Matches players by their Active value, so a player is included only when that value
        /// equals the requested PlayerType.
        /// </summary>
        List<Player> GetAllActivePlayersOfCertainType(PlayerType type)
        {
            List<Player> locList = new List<Player>();
            foreach (Player player in modInitiate.players)
            {
                if (player != null && player.Active == type)
                {
                    locList.Add(player);
                }
            }

            return locList;
        }

        /// <summary>
        /// Returns true only when every fleet target has no ships left and every system target is
        /// no longer owned by its player. The loop never stops early, so each fallen target is
        /// unflagged and removed from MissionTargets in the same pass even while others remain; an
        /// empty target list counts as complete.
        /// </summary>
        public override bool Completed()
        {
            bool complete = true;

            foreach (AttactTarget target in attackTargets)
            {
                if (target is FleetAttackTarget)
                {
                    FleetAttackTarget fleetTarget = (FleetAttackTarget)target;
                    if (fleetTarget.fleet.ShipCount > 0)
                    {
                        complete = false;
                    }
                    else if (MissionTargets.Contains(fleetTarget.fleet) == true)
                    {
                        fleetTarget.fleet.IsMissionTarget = false;
                        MissionTargets.Remove(fleetTarget.fleet);
                    }
                }
                if (target is SystemAttackTarget)
                {
                    SystemAttackTarget systemTarget = (SystemAttackTarget)target;
                    // Ownership is checked against the target's own player, so a system lost to
                    // any other player counts as taken.
                    if (systemTarget.playerToAttack.OwnedSystems.ContainsValue(systemTarget.system) == true)
                    {
                        complete = false;
                    }
                    else if (MissionTargets.Contains(systemTarget.system) == true)
                    {
                        MissionTargets.Remove(systemTarget.system);
                        systemTarget.system.IsMissionTarget = false;
                    }
                }
            }

            return complete;
        }

        /// <summary>
        /// Reads the AttackMission section entry keyed by the race type's name, splits it with
        /// ExtractBody, and joins the pieces into one objective string. Pieces starting with an
        /// asterisk are replaced through SubstituteString, and the others are copied as they are.
        /// </summary>
        protected override void InitializeMissionObjectives()
        {
            objectives = new List<MissionObjectiveDisplay>();
            AttackMissionTemplate locTemplate = (AttackMissionTemplate)template;
            Dictionary<string, SheetSectionLanguage> missionLanguage
                = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_MissionObjectives"], GameData.Language);
            SheetSectionLanguage locSectionLanguage = missionLanguage["AttackMission"];
            List<string> strLst = ExtractBody(locSectionLanguage.LanguageList[locTemplate.attackRaceType.ToString()]);
            string objective = "";
            foreach (string str in strLst)
            {
                if (str.StartsWith("*") == true)
                {
                    objective += SubstituteString(str);
                }
                else
                {
                    objective += str;
                }
            }

            objectives.Add(new MissionObjectiveDisplay(objective, false));
        }

        /// <summary>
        /// Resolves a single placeholder into text, returning an empty string for any token it does
        /// not recognise. The AttackMissionTarget entry, keyed by the target type's name, is loaded
        /// for every call, but it is only used for the *Target token.
        /// </summary>
        protected override string SubstituteString(string str)
        {
            string objectiveTarget = "";
            Dictionary<string, SheetSectionLanguage> missionLanguage
                = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_MissionObjectives"], GameData.Language);
            SheetSectionLanguage locSectionLanguage = missionLanguage["AttackMissionTarget"];
            List<string> strLst = ExtractBody(locSectionLanguage.LanguageList[
                ((AttackMissionTemplate)template).attackTargetType.ToString()]);
            if (str == "*PlayerName")
            {
                objectiveTarget += playerToAttack.Name;
            }
            else if (str == "*TurnCap*")
            {
                objectiveTarget += "" + turnCap;
            }
            else if (str == "*PreviousPlayerName")
            {
                // Takes the first player in list order whose race lies between Enais and Bythos in
                // enum order and whose Active value is Dead; if none matches, the result is empty.
                foreach (Player player in modInitiate.players)
                {
                    if (player != null
                        && player.Race >= Race.Enais
                        && player.Race <= Race.Bythos
                        && player.Active == PlayerType.Dead)
                    {
                        objectiveTarget += player.Name;
                        break;
                    }
                }
            }
            else if (str == "*Target")
            {
                // Expands the *Target entry piece by piece, filling *SystemName or *FleetName from
                // the first target only, so for AllSystems only the first system's name appears.
                foreach (string str2 in strLst)
                {
                    if (str2.StartsWith("*") == true)
                    {
                        if (str2 == "*SystemName")
                        {
                            objectiveTarget += ((SystemAttackTarget)attackTargets[0]).system.Name;
                        }
                        else if (str2 == "*FleetName")
                        {
                            objectiveTarget += ((FleetAttackTarget)attackTargets[0]).fleet.Name;
                        }
                    }
                    else
                    {
                        objectiveTarget += str2;
                    }
                }
            }

            return objectiveTarget;
        }

        /// <summary>
        /// Runs the base check first, then chooses a player with the same logic as
        /// InitializeMission. Because a known player is chosen at random, the player tested here
        /// can differ from the one picked at initialisation.
        /// </summary>
        public override bool IsApplicable(uint currentMissionLevel)
        {
            if (base.IsApplicable(currentMissionLevel) == false)
            {
                return false;
            }

            AttackMissionTemplate locTemplate = (AttackMissionTemplate)template;

            Player player = FindPlayerToAttack(locTemplate.attackRaceType, locTemplate.attackTargetType);

            // Each target type needs its matching asset: fleets for SingleFleet, systems for
            // SingleSystem and AllSystems, and a capital for CapitalSystem. Any other target type
            // yields false.
            if (player != null)
            {
                if (locTemplate.attackTargetType == AttackTargetTypes.SingleFleet)
                {
                    if (player.OwnedFleets.Count > 0)
                    {
                        return true;
                    }
                }
                else if (locTemplate.attackTargetType == AttackTargetTypes.SingleSystem
                    || locTemplate.attackTargetType == AttackTargetTypes.AllSystems)
                {
                    if (player.OwnedSystems.Count > 0)
                    {
                        return true;
                    }
                }
                else if (locTemplate.attackTargetType == AttackTargetTypes.CapitalSystem)
                {
                    if (player.Capital != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
