/*
 * Runs one player's quest line with the two immortal quest givers, Enais and Bythos, from offering
 * missions through completion, failure, alliance and war. The constructor builds a Mission object
 * per template for each giver, keyed by mission ID, and gives each giver a random countdown.
 * TurnUpdate drives the flow: while a mission is current it advances that mission and the other
 * immortal's patience, and otherwise it counts down per giver and, at zero, checks for war,
 * presents a mission or alliance proposal, or ends the quest line. The player's answers arrive
 * through the public Accept, Decline, Refuse and Wait methods, which adjust standing and post
 * MissionMessage objects to modInitiate.ContactMessages. CreateData and InitData save and restore
 * this state, and InitData expects the constructor to have built missions with the same IDs.
 */
using ExcelLoader;
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.Immortals;
using LostEmpire.GameLogic.Missions.MissionTypes;
using LostEmpire.GameLogic.Missions.Rewards;
using LostEmpire.GameLogic.Missions.Templates;
using LostEmpire.GameLogic.News;
using LostEmpire.GameLogic.Science;
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Missions.Messages;

namespace LostEmpire.GameLogic.Missions
{
    class PlayerMissionManager
    {
        private const int minimumStandingToHoldAlliance = -30;
        /// <summary>
        /// Standing deltas go through ChangeStanding, which clamps the result to -50..50, so a
        /// standing of 45 plus 10 ends at 50.
        /// </summary>
        private const int completeMissionStandingChange = 10;
        private const int failMissionStandingChange = -10;
        /// <summary>
        /// At this many completed missions for a giver, the completion message becomes an alliance
        /// offer and further missions from that giver are withheld until the player is allied with
        /// it.
        /// </summary>
        private const int questLevelForAllianceProposal = 3;
        /// <summary>
        /// Standing at or below this value makes the immortal declare war; from 0, three -10
        /// penalties reach -30 and trigger it.
        /// </summary>
        public const int standingForWar = -30;

        /// <summary>
        /// Base period for the other immortal's patience; the counter starts at 10 plus
        /// Random.Next(0, 10), which is 10 to 19 because the upper bound is exclusive, and resets
        /// to exactly 10 each time it runs out.
        /// </summary>
        private const int turnsBetweenPissed = 10;

        #region Events

        /// <summary>
        /// These events are invoked directly with no null check, so each needs a subscriber before
        /// any method that raises it runs.
        /// </summary>
        public event MissionManager.PlayerMissionEventHandler PresentMissionToPlayerEvent;
        public event MissionManager.PlayerMissionEventHandler MissionAcceptedEvent;
        public event MissionManager.PlayerMissionEventHandler MissionFailedEvent;
        public event MissionManager.MissionCompletedEventHandler MissionCompletedEvent;
        public event MissionManager.PlayerMissionEventHandler UpdateMissionEvent;

        #endregion

        /// <summary>
        /// Read only by InitializeQuestLine, which indexes it for every QuestGiver value, so each
        /// giver needs an entry.
        /// </summary>
        private Dictionary<QuestGiver, List<MissionTemplate>> allMissionTemplates;
        /// <summary>
        /// Looked up by the finished mission's RewardLevel in CompleteCurrentMission; a missing
        /// level throws KeyNotFoundException there.
        /// </summary>
        private Dictionary<UInt32, RewardLevel> rewardLevels;

        private ScienceProbs scienceProbs;
        
        /// <summary>
        /// Per giver, the missions keyed by ID; GetMission, CreateData and InitData all find
        /// missions through these IDs, and Dictionary.Add throws if a giver has two templates
        /// yielding the same ID.
        /// </summary>
        private Dictionary<QuestGiver, Dictionary<int, Mission>> allMissions;
        /// <summary>
        /// Count of missions finished per giver, used as the quest level; completion and
        /// CreateEndContact add one and a failed final mission adds 100.
        /// </summary>
        private Dictionary<QuestGiver, UInt32> currentQuestLevels;

        /// <summary>
        /// The accepted mission being run; TurnUpdate only counts down to new missions while this
        /// is null.
        /// </summary>
        private Mission currentMission;
        /// <summary>
        /// A mission offered but not yet answered; a new presentation marks the old one Declined
        /// and replaces it.
        /// </summary>
        private Mission presentedMission;

        /// <summary>
        /// Per-giver countdown to the next presentation, decremented only when no mission is
        /// current or presented and no alliance proposal is pending.
        /// </summary>
        private Dictionary<QuestGiver, UInt32> noOfTurnsTilNextMission;
        private Player player;
        /// <summary>
        /// True while an alliance proposal awaits an answer; it pauses the mission countdowns and
        /// the war check in UpdateWarPresentation.
        /// </summary>
        private bool proposalActive;

        private readonly UInt32 noOfTurnsBetweenMissions;
        private readonly UInt32 noOfTurnsBetweenMissionsRandomAdd;
        /// <summary>
        /// Minimum gap, in turns, that EnusureMinimumTurnsBetweenEniasAndBythosMissions keeps
        /// between the two givers' countdowns.
        /// </summary>
        private readonly UInt32 minTurnsBetweenEnaisAndBythos;
        /// <summary>
        /// Quest levels at which accepting a mission from that giver also posts an immortal
        /// artifact news item.
        /// </summary>
        private readonly UInt32 immortalArtifactBythosQuestLevel;
        private readonly UInt32 immortalArtifactEnaisQuestLevel;
        protected int turnsUntilOtherImmortalGetsPissed = turnsBetweenPissed + modInitiate.Random.Next(0, turnsBetweenPissed);
        /// <summary>
        /// Turns the current presentation has waited; reset to zero whenever the presented mission
        /// is accepted, declined or refused.
        /// </summary>
        protected int turnsWithPresentedMission = 0;

        public PlayerMissionManager(Player player, Dictionary<QuestGiver, List<MissionTemplate>> allMissionTemplates,
            ScienceProbs scienceProbs, Dictionary<UInt32, RewardLevel> rewardLevels,
            UInt32 noTurnsBetweenMissions, UInt32 noTurnsBetweenMissionsRandomAdd,
            UInt32 minTurnsBetweenEnaisAndBythos, UInt32 immortalArtifactBythosQuestLevel,
            UInt32 immortalArtifactEnaisQuestLevel)
        {
            this.allMissionTemplates = allMissionTemplates;
            this.rewardLevels = rewardLevels;
            this.player = player;

            this.noOfTurnsBetweenMissions = noTurnsBetweenMissions;
            this.noOfTurnsBetweenMissionsRandomAdd = noTurnsBetweenMissionsRandomAdd;
            this.minTurnsBetweenEnaisAndBythos = minTurnsBetweenEnaisAndBythos;
            this.immortalArtifactBythosQuestLevel = immortalArtifactBythosQuestLevel;
            this.immortalArtifactEnaisQuestLevel = immortalArtifactEnaisQuestLevel;

            currentQuestLevels = new Dictionary<QuestGiver, UInt32>();
            currentQuestLevels[QuestGiver.Bythos] = 0;
            currentQuestLevels[QuestGiver.Enais] = 0;

            // scienceProbs and the countdown dictionary must exist before InitializeQuestLine
            // runs, since it passes the former to research missions and writes into the latter.
            this.scienceProbs = scienceProbs;
            noOfTurnsTilNextMission = new Dictionary<QuestGiver, uint>();
            presentedMission = null;
            currentMission = null;

            InitializeQuestLine();
        }

        /// <summary>
        /// Builds a save snapshot: every mission serializes itself, and the presented and current
        /// missions are stored only by ID.
        /// </summary>
        public LostEmpire.LoadSave.DataElements.MissionManagerData CreateData()
        {
            LostEmpire.LoadSave.DataElements.MissionManagerData missionManagerData = new LostEmpire.LoadSave.DataElements.MissionManagerData();

            missionManagerData.allEnaisMission = new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>();
            foreach (Mission mission in allMissions[QuestGiver.Enais].Values)
            {
                missionManagerData.allEnaisMission.Add(mission.CreateData());
            }

            missionManagerData.allBythosMission = new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>();
            foreach (Mission mission in allMissions[QuestGiver.Bythos].Values)
            {
                missionManagerData.allBythosMission.Add(mission.CreateData());
            }

            missionManagerData.playerID = player.Index;

            if (presentedMission != null)
            {
                missionManagerData.presentedMissionID = presentedMission.ID;
            }
            else
            {
                // -1 marks "no mission"; InitData checks for this value before searching for a
                // presented mission.
                missionManagerData.presentedMissionID = -1;
            }   //   if

            if (currentMission != null)
            {
                missionManagerData.currentMissionID = currentMission.ID;
            }
            else
            {
                missionManagerData.currentMissionID = -1;
            }   //   if

            missionManagerData.currentEnaisQuestLevel = currentQuestLevels[QuestGiver.Enais];
            missionManagerData.currentBythosQuestLevel = currentQuestLevels[QuestGiver.Bythos];
            // Both keys exist because InitializeQuestLine fills the countdown for every giver at
            // construction.
            missionManagerData.noOfTurnsTilNextEnaisMission = noOfTurnsTilNextMission[QuestGiver.Enais];
            missionManagerData.noOfTurnsTilNextBythosMission = noOfTurnsTilNextMission[QuestGiver.Bythos];
            missionManagerData.proposalActive = proposalActive;

            missionManagerData.turnUntilOtherImmortalGetsPissed = turnsUntilOtherImmortalGetsPissed;

            return missionManagerData;
        }

        /// <summary>
        /// Re-raises MissionAcceptedEvent for a mission already running, so a window created after
        /// acceptance still receives it; does nothing when no mission is current.
        /// </summary>
        public void MissionWindowCreated()
        {
            if (currentMission != null)
            {
                MissionAcceptedEvent(player, currentMission);
            }   //   if
        }

        /// <summary>
        /// Restores state onto the missions the constructor already built, matching saved entries
        /// to missions by ID; a mission with no matching entry keeps its constructed state.
        /// </summary>
        public void InitData(LostEmpire.LoadSave.DataElements.MissionManagerData data)
        {
            foreach (Mission mission in allMissions[QuestGiver.Enais].Values)
            {
                foreach (LostEmpire.LoadSave.DataElements.MissionData missionData in data.allEnaisMission)
                {
                    if (missionData.id == mission.ID)
                    {
                        mission.InitData(missionData);
                        break;
                    }   //   if
                }   //   foreach
            }   //   foreach

            foreach (Mission mission in allMissions[QuestGiver.Bythos].Values)
            {
                foreach (LostEmpire.LoadSave.DataElements.MissionData missionData in data.allBythosMission)
                {
                    if (missionData.id == mission.ID)
                    {
                        mission.InitData(missionData);
                        break;
                    }   //   if
                }   //   foreach
            }   //   foreach

            // The current mission is cleared first and then searched by ID across both givers; the
            // break only leaves the inner loop, so the search continues into the next giver.
            currentMission = null;
            foreach (QuestGiver giver in Enum.GetValues(typeof(QuestGiver)))
            {
                foreach (Mission mission in allMissions[giver].Values)
                {
                    if (mission.ID == data.currentMissionID)
                    {
                        currentMission = mission;
                        break;
                    }   //   if
                }   //   foreach
            }   //   foreach

            // Unlike the current mission, the presented mission is only replaced when an ID was
            // saved, so a -1 leaves the existing value in place.
            if (data.presentedMissionID != -1)
            {
                foreach (QuestGiver giver in Enum.GetValues(typeof(QuestGiver)))
                {
                    foreach (Mission mission in allMissions[giver].Values)
                    {
                        if (mission.ID == data.presentedMissionID)
                        {
                            presentedMission = mission;
                            break;
                        }   //   if
                    }   //   foreach
                }   //   foreach
            }   //   if

            proposalActive = data.proposalActive;

            currentQuestLevels[QuestGiver.Enais] = data.currentEnaisQuestLevel;
            currentQuestLevels[QuestGiver.Bythos] = data.currentBythosQuestLevel;

            noOfTurnsTilNextMission[QuestGiver.Enais] = data.noOfTurnsTilNextEnaisMission;
            noOfTurnsTilNextMission[QuestGiver.Bythos] = data.noOfTurnsTilNextBythosMission;

            turnsUntilOtherImmortalGetsPissed = data.turnUntilOtherImmortalGetsPissed;
        }

        /// <summary>
        /// For each giver, sets a random first countdown and turns each template into its Mission
        /// subtype, keyed by the mission's ID.
        /// </summary>
        private void InitializeQuestLine()
        {
            allMissions = new Dictionary<QuestGiver, Dictionary<int, Mission>>();

            foreach (QuestGiver questGiver in Enum.GetValues(typeof(QuestGiver)))
            {
                // Random.Next excludes its upper bound, hence the +1: with 20 turns and a random
                // add of 5 this calls Next(20, 26) and yields 20 to 25.
                noOfTurnsTilNextMission[questGiver] = (UInt32)modInitiate.Random.Next((int)noOfTurnsBetweenMissions, (int)(noOfTurnsBetweenMissions + noOfTurnsBetweenMissionsRandomAdd) + 1);

                allMissions[questGiver] = new Dictionary<int, Mission>();

                foreach (MissionTemplate missionTemplate in allMissionTemplates[questGiver])
                {
                    // A template matching none of the listed types leaves mission null, and the
                    // Add below then throws NullReferenceException.
                    Mission mission = null;
                    if (missionTemplate is ResourceDonationMissionTemplate)
                    {
                        mission = new ResourceDonationMission(player, questGiver, (ResourceDonationMissionTemplate)missionTemplate);
                    }
                    else if (missionTemplate is ShipDonationMissionTemplate)
                    {
                        mission = new ShipDonationMission(player, questGiver, (ShipDonationMissionTemplate)missionTemplate);
                    }   //   if
                    else if (missionTemplate is ResearchMissionTemplate)
                    {
                        // Research missions are the only type that also receives scienceProbs.
                        mission = new MissionTypes.ResearchMission(player, questGiver, (ResearchMissionTemplate)missionTemplate, scienceProbs);
                    }
                    else if (missionTemplate is AttackMissionTemplate)
                    {
                        mission = new MissionTypes.AttackMission(player, questGiver, (AttackMissionTemplate)missionTemplate);
                    }
                    else if (missionTemplate is CollectMissionTemplate)
                    {
                        mission = new CollectMission(player, questGiver, (CollectMissionTemplate)missionTemplate);
                    }   //   if
                    else if (missionTemplate is TradeTreatyMissionTemplate)
                    {
                        mission = new TradeTreatyMission(player, questGiver, (TradeTreatyMissionTemplate)missionTemplate);
                    }   //   if
                    else if (missionTemplate is CombinedForcesMissionTemplate)
                    {
                        mission = new CombinedForcesMission(player, questGiver, (CombinedForcesMissionTemplate)missionTemplate);
                    }   //   if
                    else if (missionTemplate is DefendMissionTemplate)
                    {
                        mission = new DefendMission(player, questGiver, (DefendMissionTemplate)missionTemplate);
                    }   //   if

                    allMissions[questGiver].Add(mission.ID, mission);
                }   //   foreach
            }   //   foreach
        }

        /// <summary>
        /// Forwards any objective change as a whole-mission update; the objective index and status
        /// are not passed on.
        /// </summary>
        private void mission_UpdateMissionObjectiveEvent(Mission mission, uint objectiveIndex, bool status)
        {
            UpdateMissionEvent(player, mission);
        }

        /// <summary>
        /// True only when the giver is not dead, is not at war with the player, and the other
        /// immortal has no alliance with the player.
        /// </summary>
        private bool ImmortalStillProvidesQuests(QuestGiver questGiver)
        {
            		if ( GetImmortalPlayer( questGiver ).Active != PlayerType.Dead && ! GetImmortalPlayer( questGiver ).IsAtWar( player ) && ! GetOtherImmortal( questGiver ).HasAlliance( player ) )
                		{
                			return true;
                		}
                		return false;
        }

        public void TurnUpdate()
        {
            
            // Counts turns the presentation has been waiting, even while other processing returns
            // early below.
            if(presentedMission != null)
            {
                turnsWithPresentedMission++;
            }

            // Once any giver's level exceeds its mission count (after an end contact adds one past
            // the count, or a failed final mission adds 100) this returns at once, halting mission
            // processing for both givers from then on.
            foreach (QuestGiver questGiver in Enum.GetValues(typeof(QuestGiver)))
            {
                if (currentQuestLevels[questGiver] > allMissions[questGiver].Count)
                    return;
            }

            if (currentMission != null)
            {
                if (currentMission.Status == QuestStatus.Active)
                {
                    // The other immortal's patience only runs down while it is not already at war
                    // with the player.
                    if (!GetOtherImmortal(currentMission.QuestGiver).IsAtWar(player))
                    {
                        // reduce turns until other immortal gets pissed
                        turnsUntilOtherImmortalGetsPissed--;

                        if (turnsUntilOtherImmortalGetsPissed <= 0)
                        {
                            // The reset is a fixed 10 turns, unlike the randomized 10 to 19 set
                            // when a mission is accepted.
                            turnsUntilOtherImmortalGetsPissed = turnsBetweenPissed;

                            // mission is active too long, other immortal gets pissed
                            if (currentMission.QuestGiver == QuestGiver.Enais)
                            {
                                // The immortal not giving the mission loses 10 standing; for
                                // example -20 drops to -30, which meets standingForWar below.
                                ChangeStanding(QuestGiver.Bythos, failMissionStandingChange);
                            }
                            else
                            {
                                ChangeStanding(QuestGiver.Enais, failMissionStandingChange);
                            }   //   if

                            // if standing is too low start a war !!!
                            if (GetOtherImmortal(currentMission.QuestGiver).GetStanding(player) <= standingForWar)
                            {
                                GetOtherImmortal(currentMission.QuestGiver).DeclareWarToImmoral(player);

                                MissionMessage message = new MissionMessage(GetOtherImmortal(currentMission.QuestGiver), player, LostEmpire.GameLogic.Missions.Messages.MissionMessageTypes.War, null);
                                modInitiate.ContactMessages.Add(message);
                            }   //   if
                        }   //   if
                    }   //   if

                    // The mission updates before its status is read, so a mission that completes
                    // or fails in this update is handled on the same turn.
                    currentMission.Update();
                    UpdateMissionEvent(player, currentMission);
                }   //   if

                // Completion and failure both clear currentMission and return, so the countdown
                // branch only resumes on the next turn.
                if (currentMission.Status == QuestStatus.Completed)
                {
                    CompleteCurrentMission();
                    return;
                }
                else if (currentMission.Status == QuestStatus.Failed)
                {
                    PerformMissionFailure();
                    return;
                }
            }
            else
            {
                // The condition is rechecked for each giver, so a mission or proposal presented
                // for the giver handled earlier in this loop stops the other giver's countdown
                // this turn.
                foreach (QuestGiver questGiver in Enum.GetValues(typeof(QuestGiver)))
                {
                    if (presentedMission == null && !proposalActive && ImmortalStillProvidesQuests(questGiver))
                    {
                        noOfTurnsTilNextMission[questGiver]--;
                        if (noOfTurnsTilNextMission[questGiver] <= 0)
                        {
                            // A level equal to the mission count means every mission of this giver
                            // is done, so the quest line ends instead of offering more.
                            if (currentQuestLevels[questGiver] == allMissions[questGiver].Count)
                            {
                                CreateEndContact(questGiver);
                            }
                            else
                            {
                                // War is checked first, and missions or alliances are offered only
                                // if the giver is still not at war afterwards.
                                UpdateWarPresentation(questGiver);
                                if (!GetImmortalPlayer(questGiver).IsAtWarWith(player))
                                {
                                    UpdateMissionPresentation(questGiver);
                                    // At the alliance level the mission step returns without
                                    // presenting, so this proposal is what the player gets
                                    // instead.
                                    UpdateAlliancePresentation(questGiver);
                                }
                            }

                            // The expired countdown restarts, and the two givers are spread apart
                            // only if the other one still offers quests.
                            SetNewTurnsTilNextMission(questGiver);
                            QuestGiver other = (questGiver == QuestGiver.Enais ? QuestGiver.Bythos : QuestGiver.Enais);
                            if (ImmortalStillProvidesQuests(other))
                            {
                                EnusureMinimumTurnsBetweenEniasAndBythosMissions();
                            }   //   if
                        }   //   if
                    }   //   if
                }
            }   //   if
        }

        /// <summary>
        /// False when no mission is current, when it is not a DonationMission, or when the mission
        /// itself refuses the donation.
        /// </summary>
        public bool CanPerformDonation()
        {
            if(currentMission is DonationMission)
            {
                DonationMission donationMission = (DonationMission) currentMission;
                if (donationMission.CanPerformDonation())
                {
                    return true;
                }
            }   //   if

            return false;
        }

        /// <summary>
        /// Repeats the same check as CanPerformDonation, so calling it when no donation is possible
        /// does nothing.
        /// </summary>
        public void PerformDonation()
        {
            if (currentMission is DonationMission)
            {
                DonationMission donationMission = (DonationMission)currentMission;
                if (donationMission.CanPerformDonation())
                {
                    donationMission.PerformDonation();
                    UpdateMissionEvent(player, donationMission);
                }   //   if
            }   //   if
        }

        /// <summary>
        /// The level rises before CreateCompletionContact reads it, so finishing the third mission
        /// (level 2 to 3) sends the alliance message instead of the reward message.
        /// </summary>
        private void CompleteCurrentMission()
        {
            currentQuestLevels[currentMission.QuestGiver]++;

            ChangeStanding(currentMission.QuestGiver, completeMissionStandingChange);

            List<LostEmpire.GameLogic.Missions.Rewards.MissionReward> rewardsGiven = rewardLevels[currentMission.RewardLevel].GiveRewards(player, currentMission.QuestGiver);
            // Marking rewards as given happens before the events, so listeners see the final
            // status.
            currentMission.Status = QuestStatus.CompletedAndRewardsGiven;

            CreateCompletionContact(rewardsGiven, currentMission);
            MissionCompletedEvent(player, currentMission, rewardsGiven);

            currentMission = null;
        }

        /// <summary>
        /// Ends a giver's quest line: raising the level to one past the mission count makes
        /// TurnUpdate return early from then on.
        /// </summary>
        private void CreateEndContact(QuestGiver questGiver)
        {
            currentQuestLevels[questGiver]++;

            List<IScience> sciences = this.scienceProbs.GetScienceFromAllAreasWithProb(player, questGiver, 1);

            // Each science reward is a science-point reward between 7500 and 15000.
            RewardTemplate template = new RewardTemplate(MissionRewardResourceTypes.SciencePoints, 7500, 15000);
            List<LostEmpire.GameLogic.Missions.Rewards.MissionReward> rewardsGiven = new List<MissionReward>();
            List<Player> allianceMembers = new List<Player>();
            // Rewards go to every active player allied with this immortal, not only the player
            // this manager belongs to.
            foreach (Player ally in modInitiate.ActivePlayers.Values)
            {
                if (GetImmortalPlayer(questGiver).HasAlliance(ally))
                {
                    allianceMembers.Add(ally);
                }   //   if
            }   //   foreach

            foreach (Player member in allianceMembers)
            {
                foreach (IScience science in sciences)
                {
                    ResearchReward reward = new ResearchReward(template, member, questGiver, science);
                    reward.GiveReward();
                    rewardsGiven.Add(reward);
                }   //   foreach

                MissionMessage message = new MissionMessage(GetImmortalPlayer(questGiver), member, MissionMessageTypes.EndSuccess, rewardsGiven, null);
                modInitiate.ContactMessages.Add(message);
            }   //   foreach

            // Called last, after all rewards and messages are posted.
            GetImmortalPlayer(questGiver).GoMad();
        }

        private void CreateCompletionContact(List<MissionReward> rewardsGiven, Mission mission)
        {
            MissionMessage message;
            
            // Compared against the level already incremented by CompleteCurrentMission.
            if (currentQuestLevels[mission.QuestGiver] != questLevelForAllianceProposal)
            {
                message = new MissionMessage(GetImmortalPlayer(mission.QuestGiver), player, mission, rewardsGiven, MissionMessageTypes.Reward, null);
            }
            else
            {
                message = new MissionMessage(GetImmortalPlayer(mission.QuestGiver), player, mission, rewardsGiven, MissionMessageTypes.Alliance, null);
            }   //   if

            modInitiate.ContactMessages.Add(message);
        }

        private void CreateFailureContact(Mission mission)
        {
            // A dead immortal sends no failure message.
            if (GetImmortalPlayer(mission.QuestGiver).Active != PlayerType.Dead)
            {
                MissionMessage message = new MissionMessage(GetImmortalPlayer(mission.QuestGiver), player, mission, MissionMessageTypes.Fail, null);
                modInitiate.ContactMessages.Add(message);
            }   //   if
        }

        /// <summary>
        /// Presents nothing while the other immortal is allied with the player, or at the alliance
        /// level until the player is allied with this giver.
        /// </summary>
        private void UpdateMissionPresentation(QuestGiver questGiver)
        {
            Immortal other = GetOtherImmortal(questGiver);
            if (!other.HasAlliance(player))
            {
                if (currentQuestLevels[questGiver] == questLevelForAllianceProposal && !GetImmortalPlayer(questGiver).HasAlliance(player))
                {
                    return;
                }   //   if

                // Guards against presenting when every mission of the giver is already done.
                if (currentQuestLevels[questGiver] < allMissions[questGiver].Count)
                {
                    PresentNewMission(questGiver);
                }   //   if
            }   //   if
        }

        /// <summary>
        /// Proposes an alliance only at the alliance level, with no proposal pending, when the
        /// player is neither allied with nor at war with this giver and is not allied with the
        /// other one.
        /// </summary>
        private void UpdateAlliancePresentation(QuestGiver questGiver)
        {
            if (!proposalActive)
            {
                if (GetImmortalPlayer(questGiver).HasAlliance(player))
                {
                    return;
                }   //   if

                if (GetImmortalPlayer(questGiver).IsAtWarWith(player))
                {
                    return;
                }   //   if

                Immortal other = GetOtherImmortal(questGiver);

                if (!other.HasAlliance(player) && currentQuestLevels[questGiver] == questLevelForAllianceProposal)
                {
                    PresentAllianceProposal(questGiver);
                }   //   if
            }   //   if
        }

        /// <summary>
        /// Declares war when standing is at or below standingForWar; a pending alliance proposal
        /// postpones this check.
        /// </summary>
        private void UpdateWarPresentation(QuestGiver questGiver)
        {
            if (GetImmortalPlayer(questGiver).IsAtWarWith(player))
            {
                return;
            }
            if (!proposalActive)
            {
                // test if standing is too low
                int standing = GetImmortalPlayer(questGiver).GetStanding(player);

                if (standing <= standingForWar)
                {
                    GetImmortalPlayer(questGiver).DeclareWarToImmoral(player);

                    MissionMessage message = new MissionMessage(GetImmortalPlayer(questGiver), player, MissionMessageTypes.War, null);
                    modInitiate.ContactMessages.Add(message);
                }   //   if
            }   //   if
        }

        /// <summary>
        /// Looks in Bythos missions first, then indexes the Enais missions, so an ID found in
        /// neither throws KeyNotFoundException.
        /// </summary>
        public Mission GetMission(int id)
        {
            Mission mission;  
            
            if (allMissions[QuestGiver.Bythos].TryGetValue(id, out mission))
            {
                return mission;
            }   //   if

            return allMissions[QuestGiver.Enais][id];
        }

        /// <summary>
        /// Any giver other than Enais maps to Enais as the other immortal.
        /// </summary>
        private Immortal GetOtherImmortal(QuestGiver questGiver)
        {
            if (questGiver == QuestGiver.Enais)
            {
                return modInitiate.BythosPlayer;
            }
            else
            {
                return modInitiate.EnaisPlayer;
            }   //   if
        }

        private void PresentAllianceProposal(QuestGiver questGiver)
        {
            // Pauses all mission countdowns until one of the Accept, Decline or Wait alliance
            // methods clears it.
            proposalActive = true;

            MissionMessage message = new MissionMessage(GetImmortalPlayer(questGiver), player, MissionMessageTypes.Alliance, null);
            modInitiate.ContactMessages.Add(message);
        }

        /// <summary>
        /// Uses the same inclusive range as InitializeQuestLine, for example 20 to 25 with 20 turns
        /// and a random add of 5.
        /// </summary>
        private void SetNewTurnsTilNextMission(QuestGiver questGiver)
        {
            noOfTurnsTilNextMission[questGiver] = (UInt32)modInitiate.Random.Next((int)noOfTurnsBetweenMissions, (int)(noOfTurnsBetweenMissions + noOfTurnsBetweenMissionsRandomAdd) + 1);
        }

        /// <summary>
        /// Replaces any earlier offer without a standing penalty, then picks a random applicable
        /// mission; if it fails to initialize, nothing is presented this time.
        /// </summary>
        private void PresentNewMission(QuestGiver questGiver)
        {
            if (presentedMission != null)
            {
                presentedMission.Status = QuestStatus.Declined;
                presentedMission = null;
            }   //   if

            List <Mission> applicable = CreateListOfApplicableMissions(questGiver);

            if (applicable.Count > 0)
            {
                // Random.Next(0, Count) yields an index from 0 to Count - 1.
                Mission mission = applicable[modInitiate.Random.Next(0, applicable.Count)];
                if (mission.InitializeMission())
                {
                    mission.Status = QuestStatus.BeingPresented;

                    presentedMission = mission;
                    PresentMissionToPlayerEvent(player, mission);

                    MissionMessage message = new MissionMessage(GetImmortalPlayer(questGiver), player, mission, MissionMessageTypes.Present, null);
                    modInitiate.ContactMessages.Add(message);
                }   //   if
            }   //   if
        }

        /// <summary>
        /// Failing the last mission of a line (QuestLevel 7 when a giver has 8 missions) also ends
        /// that giver's line before the usual penalty and message.
        /// </summary>
        private void PerformMissionFailure()
        {
            if (currentMission.QuestLevel == allMissions[currentMission.QuestGiver].Count - 1)
            {
                FailedFinalMission(currentMission.QuestGiver);
            }   //   if

            // The failure event fires before currentMission is cleared, so listeners still get the
            // mission.
            MissionFailedEvent(player, currentMission);
            ChangeStanding(currentMission.QuestGiver, failMissionStandingChange);

            CreateFailureContact(currentMission);
            currentMission = null;
        }

        private void FailedFinalMission(QuestGiver questGiver)
        {
            // Adding 100 puts the level far above the mission count, so TurnUpdate returns early
            // from then on; it reads currentMission, which must still be set.
            currentQuestLevels[currentMission.QuestGiver] += 100;
            GetImmortalPlayer(questGiver).GoMad();
        }

        /// <summary>
        /// Any giver other than Enais maps to the Bythos player.
        /// </summary>
        public Immortal GetImmortalPlayer(QuestGiver questGiver)
        {
            if (questGiver == QuestGiver.Enais)
            {
                return modInitiate.EnaisPlayer;
            }
            else
            {
                return modInitiate.BythosPlayer;
            }   //   if
        }

        /// <summary>
        /// Spreads the two countdowns to at least minTurnsBetweenEnaisAndBythos apart by delaying
        /// one giver chosen at random.
        /// </summary>
        private void EnusureMinimumTurnsBetweenEniasAndBythosMissions()
        {
            // The subtraction is unsigned and wraps, and the int cast recovers the sign: Bythos 5
            // and Enais 12 give 4294967289, cast to -7, made 7 below.
            int diff = (int)(noOfTurnsTilNextMission[QuestGiver.Bythos] - noOfTurnsTilNextMission[QuestGiver.Enais]);

            if(diff < 0)
            {
                diff *= -1;
            }

            if (diff < minTurnsBetweenEnaisAndBythos)
            {
                QuestGiver questGiver = QuestGiver.Enais;

                // Random.Next(0, 2) is 0 or 1, so each giver has an even chance of being delayed.
                if (modInitiate.Random.Next(0, 2) == 0)
                {
                    questGiver = QuestGiver.Bythos;
                }   //   if

                do
                {
                    // With a minimum of 10, Bythos 5 and Enais 12: delaying Enais gives 22 against
                    // 5, done; delaying Bythos gives 15 (gap 3), then 25 (gap 13), done.
                    noOfTurnsTilNextMission[questGiver] += minTurnsBetweenEnaisAndBythos;
                    diff = (int)(noOfTurnsTilNextMission[QuestGiver.Bythos] - noOfTurnsTilNextMission[QuestGiver.Enais]);

                        if(diff < 0)
                        {
                            diff *= -1;
                        }
                } while (diff < minTurnsBetweenEnaisAndBythos);
            }   //   if
        }

        /// <summary>
        /// Keeps the missions that report themselves applicable at the giver's current quest level;
        /// the list may be empty.
        /// </summary>
        private List<Mission> CreateListOfApplicableMissions(QuestGiver questGiver)
        {
            List<Mission> result = new List<Mission>();
            foreach (Mission mission in allMissions[questGiver].Values)
            {
                if (mission.IsApplicable(currentQuestLevels[questGiver]))
                {
                    result.Add(mission);
                }   //   if
            }   //   foreach

            return result;
        }

        public void AcceptCurrentlyPresentedMission()
        {
            // The patience counter is re-randomized to 10 to 19 on every call, even when nothing
            // is presented.
            turnsUntilOtherImmortalGetsPissed = turnsBetweenPissed + modInitiate.Random.Next(0, turnsBetweenPissed);
            if (presentedMission != null)
            {
                currentMission = presentedMission;
                currentMission.Accept();
                presentedMission = null;
                turnsWithPresentedMission = 0;
                MissionAcceptedEvent(player, currentMission);

                // The quest level still counts only finished missions here, so it compares against
                // the level of the mission just accepted.
                bool isArtifactQuest = false;
                if (currentMission.QuestGiver == QuestGiver.Enais)
                {
                    if (immortalArtifactEnaisQuestLevel == currentQuestLevels[QuestGiver.Enais])
                    {
                        isArtifactQuest = true;
                    }   //   if
                }
                else if (currentMission.QuestGiver == QuestGiver.Bythos)
                {
                    if (immortalArtifactBythosQuestLevel == currentQuestLevels[QuestGiver.Bythos])
                    {
                        isArtifactQuest = true;
                    }   //   if
                }   //   if

                if (isArtifactQuest)
                {
                    // The news is queued for the player's index on the next turn.
                    modNews.AddNews(player.Index, NewsType.ImmortalArtifact, modInitiate.TurnNo + 1, new NewsVariable(NewsData.SystemName, ""));
                }   //   if
            }   //   if
        }

        /// <summary>
        /// Allying with one immortal makes the other declare war if it has not already, which also
        /// stops the other giver's quest line through ImmortalStillProvidesQuests.
        /// </summary>
        public void AcceptCurrentlyPresentedAlliance(QuestGiver questGiver)
        {
            proposalActive = false;
            GetImmortalPlayer(questGiver).AllyImmortal(player);

            SheetSection sheetSection = GameData.ImmortalsSheets["LANG_General"].Sections["immortal_alliance_contact"];
            // The text key is built from the giver name in lower case, for example
            // enais_alliance_accept.
            MissionMessage message = new MissionMessage(GetImmortalPlayer(questGiver), player, sheetSection[GameData.Language, questGiver.ToString().ToLowerInvariant() + "_alliance_accept"]);
            modInitiate.ContactMessages.Add(message);

            if (!GetOtherImmortal(questGiver).IsAtWar(player))
            {
                GetOtherImmortal(questGiver).DeclareWarToImmoral(player);

                QuestGiver other = QuestGiver.Bythos;
                if (questGiver == QuestGiver.Bythos)
                {
                    other = QuestGiver.Enais;
                }   //   if

                // The key uses the other giver's name, so allying with Enais reads
                // bythos_alliance_other.
                message = new MissionMessage(GetOtherImmortal(questGiver), player, sheetSection[GameData.Language, other.ToString().ToLowerInvariant() + "_alliance_other"]);
                modInitiate.ContactMessages.Add(message);
            }   //   if
        }

        /// <summary>
        /// Declining the proposal means war with the proposing immortal right away.
        /// </summary>
        public void DeclineCurrentlyPresentedAlliance(QuestGiver questGiver)
        {
            proposalActive = false;
            GetImmortalPlayer(questGiver).DeclareWarToImmoral(player);

            SheetSection sheetSection = GameData.ImmortalsSheets["LANG_General"].Sections["immortal_alliance_contact"];
            MissionMessage message = new MissionMessage(GetImmortalPlayer(questGiver), player, sheetSection[GameData.Language, questGiver.ToString().ToLowerInvariant() + "_alliance_decline"]);
            modInitiate.ContactMessages.Add(message);
        }

        /// <summary>
        /// Waiting costs 10 standing but keeps the quest level, so when the countdown next expires
        /// the proposal is made again unless standing has reached war.
        /// </summary>
        public void WaitCurrentlyPresentedAlliance(QuestGiver questGiver)
        {
            proposalActive = false;
            ChangeStanding(questGiver, failMissionStandingChange);

            MissionMessage message = new MissionMessage(GetImmortalPlayer(questGiver), player, MissionMessageTypes.Decline, null);
            modInitiate.ContactMessages.Add(message);
        }

        /// <summary>
        /// Declining costs 10 standing and leads to war only if standing is then at or below -30;
        /// the mission is marked Declined and its targets cleared.
        /// </summary>
        public void DeclineMission(Mission mission)
        {
            ChangeStanding(mission.QuestGiver, failMissionStandingChange);

            MissionMessage message = new MissionMessage(GetImmortalPlayer(mission.QuestGiver), player, MissionMessageTypes.Decline, null);
            modInitiate.ContactMessages.Add(message);

            if (GetImmortalPlayer(mission.QuestGiver).GetStanding(player) <= standingForWar)
            {
                GetImmortalPlayer(mission.QuestGiver).DeclareWarToImmoral(player);
            }   //   if

            mission.Status = QuestStatus.Declined;
            mission.ClearMissionTargets();
            mission = null;
        }

        /// <summary>
        /// Safe to call with nothing presented; it then returns without a penalty.
        /// </summary>
        public void DeclinePresentedMission()
        {
            if (presentedMission == null)
            {
                return;
            }   //   if

            DeclineMission(presentedMission);
            presentedMission = null;
            turnsWithPresentedMission = 0;
        }

        /// <summary>
        /// Like declining, but the refusal goes through RefuseMission and always ends in war.
        /// </summary>
        public void RefusePresentedMission()
        {
            if (presentedMission == null)
            {
                return;
            }

            RefuseMission(presentedMission);
            presentedMission = null;
            turnsWithPresentedMission = 0;
        }

        /// <summary>
        /// Refusing costs standing and starts war regardless of standing, with a reply key such as
        /// refuse_yes_reply_bythos.
        /// </summary>
        private void RefuseMission(Mission mission)
        {
            ChangeStanding(mission.QuestGiver, failMissionStandingChange);
            GetImmortalPlayer(mission.QuestGiver).DeclareWarToImmoral(player);

            SheetSection sheetSection = GameData.ImmortalsSheets["LANG_General"].Sections["immortal_replies"];
            MissionMessage message = new MissionMessage(GetImmortalPlayer(mission.QuestGiver), player, sheetSection[GameData.Language, "refuse_yes_reply_" + mission.QuestGiver.ToString().ToLowerInvariant()]);
            modInitiate.ContactMessages.Add(message);

            mission.Status = QuestStatus.Declined;
            mission.ClearMissionTargets();
            mission = null;
        }

        /// <summary>
        /// Applies a standing change clamped to -50..50; for example -45 plus -10 gives -55, stored
        /// as -50.
        /// </summary>
        private void ChangeStanding(QuestGiver questGiver, int change)
        {
            Immortal immortal = GetImmortalPlayer(questGiver);
            int standing = immortal.GetStanding(player) + change;

            if(standing < -50)
            {
                standing = -50;
            }

            if (standing > 50)
            {
                standing = 50;
            }

            immortal.SetNewStanding(player, standing);
        }

        /// <summary>
        /// Treated as a failure for listeners and penalized as a decline, without raising the quest
        /// level; currentMission must be set, since DeclineMission reads it.
        /// </summary>
        public void AbortCurrentMission()
        {
            MissionFailedEvent(player, currentMission);
            DeclineMission(currentMission);
            currentMission = null;
        }
    }
}
