/*
 * Loads the mission setup for the quest givers Enais and Bythos from spreadsheet data and runs
 * missions for the current player through one PlayerMissionManager. Init reads the sheets in a
 * fixed order: reward levels, which also build the science probabilities, then the general turn
 * settings, then the mission templates. Only after all three is the per-player manager built with
 * their results. Five of that manager's events are re-raised from this class, so outside code
 * subscribes here. Per-player calls are forwarded to the player's manager, saved state passes
 * through CreateData and the data constructor, and TurnUpdate advances missions only while the
 * Transcendence victory condition is on.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Missions;
using ExcelLoader;
using LostEmpire.GameLogic.Missions.Templates;
using LostEmpire.GameLogic.Missions.Rewards;

namespace LostEmpire.GameLogic.Missions
{
	class MissionManager
	{
		/// <summary>
		/// Shared signature for every event here except MissionCompletedEvent, which also carries
		/// the rewards.
		/// </summary>
		public delegate void PlayerMissionEventHandler(Player player, Mission mission);
		public event PlayerMissionEventHandler PresentMissionToPlayerEvent;
		public event PlayerMissionEventHandler MissionAcceptedEvent;
		public delegate void MissionCompletedEventHandler(Player player, Mission mission, List<MissionReward> rewards);
		public event MissionCompletedEventHandler MissionCompletedEvent;
		public event PlayerMissionEventHandler MissionFailedEvent;
		public event PlayerMissionEventHandler DonationCompletedEvent;
		public event PlayerMissionEventHandler UpdateMissionEvent;

		/// <summary>
		/// Filled in Init with at most one entry, the current player.
		/// </summary>
		Dictionary<Player, PlayerMissionManager> playerMissionManagers;
		/// <summary>
		/// One template list per quest giver, appended by LoadMissions in a fixed type order.
		/// </summary>
		Dictionary<QuestGiver, List<MissionTemplate>> allMissions;
		/// <summary>
		/// Keyed by reward level index, 0 up to NumberOfLevels minus 1, as LoadRewardLevels assigns
		/// them.
		/// </summary>
		Dictionary<uint, RewardLevel> rewardLevels;
		Dictionary<int, Player> players;
		/// <summary>
		/// Set by LoadRewardLevels and overwritten on each level, so the last level's object is the
		/// one passed to PlayerMissionManager; it stays null when no levels load.
		/// </summary>
		ScienceProbs scienceProbs;

		/// <summary>
		/// Read by LoadGeneralMissionData from the General section of the DATA_Missions sheet and
		/// handed unchanged to PlayerMissionManager.
		/// </summary>
		uint noOfTurnsBetweenMissions, noOfTurnsBetweenMissionsRandomAdd, minTurnsBetweenEnaisAndBythos, immortalArtifactBythosQuestLevel, immortalArtifactEnaisQuestLevel;
		Dictionary<string, Sheet> immortalsSheets;

		/// <summary>
		/// Builds everything from the sheets first, then restores the saved per-player state on top
		/// of it.
		/// </summary>
		public MissionManager(LostEmpire.LoadSave.DataElements.MissionManagerData data)
		{
			Init();
			// A network game creates no per-player managers, so there is nothing to restore.
			if (GameData.GameMode == GameModes.network)
				return;
			// Only the player whose Index equals data.playerID is restored, and that must be the
			// current player or the lookup throws; if no player matches, the freshly built state
			// is kept.
			foreach (Player p in players.Values)
			{
				if (p.Index == data.playerID)
				{
					playerMissionManagers[p].InitData(data);
				}
			}
		}

		/// <summary>
		/// Gives the saved state of the current player's manager.
		/// </summary>
		public LostEmpire.LoadSave.DataElements.MissionManagerData CreateData()
		{
			// Callers must accept null here. It is returned in a network game, and also when
			// the current player is not among the active players.
			if (GameData.GameMode == GameModes.network)
				return null;
			foreach (Player p in players.Values)
			{
				if (p == modInitiate.CurrentPlayer)
				{
					return playerMissionManagers[p].CreateData();
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a fresh manager with nothing restored.
		/// </summary>
		public MissionManager()
		{
			Init();
		}

		private void Init()
		{
			
			// Read once here, so modInitiate.ActivePlayers and CurrentPlayer must already be set
			// when a MissionManager is built.
			players = modInitiate.ActivePlayers;
			
			#region init stuff
			rewardLevels = new Dictionary<uint, RewardLevel>();
			allMissions = new Dictionary<QuestGiver, List<MissionTemplate>>();
			// Only these two keys exist, and LoadMissions indexes this dictionary by every
			// QuestGiver value, so a further enum value would throw there.
			allMissions[QuestGiver.Enais] = new List<MissionTemplate>();
			allMissions[QuestGiver.Bythos] = new List<MissionTemplate>();
			#endregion

            // Every loader below reads this field, so it must be set before them.
            immortalsSheets = GameData.ImmortalsSheets;

			// LoadRewardLevels must come before the PlayerMissionManager is built, because it is
			// what sets scienceProbs.
			LoadRewardLevels();
			LoadGeneralMissionData();
			LoadMissions();
			
			
			playerMissionManagers = new Dictionary<Player, PlayerMissionManager>();
			// A PlayerMissionManager exists only for the current player, and none at all in a
			// network game (whose Transcendence is always off). Every per-player method below
			// throws KeyNotFoundException for any other player.
			if (GameData.GameMode != GameModes.network)
			{
				foreach (Player p in players.Values)
				{
					if (p == modInitiate.CurrentPlayer)
					{
						playerMissionManagers[p] = new PlayerMissionManager(p, allMissions, scienceProbs, rewardLevels, noOfTurnsBetweenMissions, noOfTurnsBetweenMissionsRandomAdd, minTurnsBetweenEnaisAndBythos, immortalArtifactBythosQuestLevel 
							, immortalArtifactEnaisQuestLevel);
						// Each handler only re-raises its event from this class, so the wiring has
						// to happen before the manager can raise anything.
						playerMissionManagers[p].PresentMissionToPlayerEvent += new PlayerMissionEventHandler(MissionManager_PresentMissionToPlayer);
						playerMissionManagers[p].MissionCompletedEvent += new MissionCompletedEventHandler(MissionManager_MissionCompletedEvent);
						playerMissionManagers[p].MissionAcceptedEvent += new PlayerMissionEventHandler(MissionManager_MissionAcceptedEvent);
						playerMissionManagers[p].UpdateMissionEvent += new PlayerMissionEventHandler(MissionManager_UpdateMissionEvent);
						playerMissionManagers[p].MissionFailedEvent += new PlayerMissionEventHandler(MissionManager_MissionFailedEvent);
					}

				}
			}
		}

		/// <summary>
		/// Each relay re-raises with the same arguments; with no subscribers the event is dropped.
		/// </summary>
		void MissionManager_MissionFailedEvent(Player player, Mission mission)
		{
			if (MissionFailedEvent != null)
			{
				MissionFailedEvent(player, mission);
			}
		}

		void MissionManager_DonationCompletedEvent(Player player, Mission mission)
		{
			if (DonationCompletedEvent != null)
			{
				DonationCompletedEvent(player, mission);
			}
		}

		void MissionManager_UpdateMissionEvent(Player player, Mission mission)
		{
			if (UpdateMissionEvent != null)
			{
				UpdateMissionEvent(player, mission);
			}
		}

		void MissionManager_MissionAcceptedEvent(Player player, Mission mission)
		{
			if (MissionAcceptedEvent != null)
			{
				MissionAcceptedEvent(player, mission);
			}
		}

		/// <summary>
		/// Passes on the reward list as the player's manager built it.
		/// </summary>
		void MissionManager_MissionCompletedEvent(Player player, Mission mission, List<MissionReward> rewards)
		{
			if (MissionCompletedEvent != null)
			{
				MissionCompletedEvent(player, mission, rewards);
			}
		}

		void MissionManager_PresentMissionToPlayer(Player player, Mission mission)
		{
			if (PresentMissionToPlayerEvent != null)
			{
				PresentMissionToPlayerEvent(player, mission);
			}
		}

		public void MissionWindowCreated(Player player)
		{
			playerMissionManagers[player].MissionWindowCreated();
		}

		private void LoadGeneralMissionData()
		{

            // Each value comes from the "Value" column of the named row; UInt32.Parse throws on an
            // empty or non-numeric value and throws OverflowException on a negative one such as
            // "-1".
            noOfTurnsBetweenMissions = UInt32.Parse(immortalsSheets["DATA_Missions"].Sections["General"]["Value", "TurnsBetweenMissions"]);
            noOfTurnsBetweenMissionsRandomAdd = UInt32.Parse(immortalsSheets["DATA_Missions"].Sections["General"]["Value", "TurnsBetweenRndAdd"]);
            minTurnsBetweenEnaisAndBythos = UInt32.Parse(immortalsSheets["DATA_Missions"].Sections["General"]["Value", "MinTurnsBetweenEnaisAndBythos"]);
            immortalArtifactBythosQuestLevel = UInt32.Parse(immortalsSheets["DATA_Missions"].Sections["General"]["Value", "ImmortalArtifactBythosQuestLevel"]);
            immortalArtifactEnaisQuestLevel = UInt32.Parse(immortalsSheets["DATA_Missions"].Sections["General"]["Value", "ImmortalArtifactEnaisQuestLevel"]);

		}

		private void LoadRewardLevels()
		{
            int noOfLevels;
            // If NumberOfLevels is missing or not a number, TryParse leaves noOfLevels at 0, so no
            // reward levels load and scienceProbs stays null. With 3, rows RewardsAtLevel0 to
            // RewardsAtLevel2 and sections Rewards0 to Rewards2 are read.
            Int32.TryParse(immortalsSheets["DATA_Rewards"].Sections["General"]["Value", "NumberOfLevels"], out noOfLevels);
			for (uint i = 0; i < noOfLevels; i++)
			{
                uint eraRequired = UInt32.Parse(immortalsSheets["DATA_Rewards"].Sections["General"]["Value", "RewardsAtLevel" + Convert.ToString(i)]);
				
				List<Dictionary<Sci_Areas, int>> sciProbBythos = new List<Dictionary<Sci_Areas, int>>();
                int currSect = 1;
                // Sections are numbered from 1 and read until the first gap: with ScienceProbs1,
                // ScienceProbs2 and ScienceProbs4, only the first two load. The same sections are
                // read on every level, so each pass builds the same lists.
                while (immortalsSheets["DATA_Missions"].Sections.ContainsKey("ScienceProbs" + currSect))
				{
                    sciProbBythos.Add(LoadScienceProps(QuestGiver.Bythos, immortalsSheets["DATA_Missions"].Sections["ScienceProbs" + currSect]));
                    currSect++;
				}

				List<Dictionary<Sci_Areas, int>> sciProbEnais = new List<Dictionary<Sci_Areas, int>>();
                currSect = 1;
                while (immortalsSheets["DATA_Missions"].Sections.ContainsKey("ScienceProbs" + currSect))
				{
                    sciProbEnais.Add(LoadScienceProps(QuestGiver.Enais, immortalsSheets["DATA_Missions"].Sections["ScienceProbs" + currSect]));
                    currSect++;
				}

				// The constructor takes the Enais list first and the Bythos list second, the
				// reverse of the order they are built in.
				scienceProbs = new ScienceProbs(sciProbEnais, sciProbBythos);

                // Each level gets the ScienceProbs built in its own pass along with its era
                // requirement.
                RewardLevel rewardLevel = RewardLevel.Load(immortalsSheets["DATA_Rewards"].Sections["Rewards" + Convert.ToString(i)], eraRequired, scienceProbs);
				rewardLevels[i] = rewardLevel;
			}

		}

		/// <summary>
		/// Reads one integer per Sci_Areas value from the column named after the quest giver and
		/// the row named after the area, so both names must match the sheet exactly. Int32.Parse
		/// throws on a non-numeric value.
		/// </summary>
		private Dictionary<Sci_Areas, int> LoadScienceProps(QuestGiver questGiver, SheetSection ScienceProbsSection)
		{
			Dictionary<Sci_Areas, int> sciProb = new Dictionary<Sci_Areas, int>();
			string qgName = Enum.GetName(typeof(QuestGiver), questGiver);
			int totalProb = 0;
			foreach (Sci_Areas area in Enum.GetValues(typeof(Sci_Areas)))
			{
				string sciName = Enum.GetName(typeof(Sci_Areas), area);
				sciProb[area] = Int32.Parse(ScienceProbsSection[qgName, sciName]);
				totalProb += sciProb[area];
			}

			return sciProb;
		}

		private void LoadMissions()
		{
            int currSect;

			// Each quest giver has its own sheet, named for example DATA_BythosMissions; the sheet
			// must exist even when it has none of the mission sections.
			foreach (QuestGiver questGiver in Enum.GetValues(typeof(QuestGiver)))
			{
                //ResourceDonationsMissions
                currSect = 0;
                // A section of N rows yields N-1 templates, at indices 0 to N-2: 4 rows load 0, 1
                // and 2. A missing section yields none. Every mission type below uses the same
                // loop.
                while (immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections.ContainsKey("ResourceDonationMission") &&
                    immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["ResourceDonationMission"].Rows > currSect + 1)
                {
                    ResourceDonationMissionTemplate rDonationMissionTemplate = ResourceDonationMissionTemplate.Load(immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["ResourceDonationMission"], currSect, questGiver);
                    currSect++;
                    // Templates go into the list by type in this order: resource donation, ship
                    // donation, research, attack, collect, trade treaty, combined forces, defend.
                    allMissions[questGiver].Add(rDonationMissionTemplate);
                }

               

				//ShipDonationsMissions
				LostEmpire.GameLogic.Missions.Templates.ShipDonationMissionTemplate sDonationMissionTemplate;
                currSect = 0;
                while (immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections.ContainsKey("ShipDonationMission") &&
                    immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["ShipDonationMission"].Rows > currSect + 1)
                {
                    sDonationMissionTemplate = LostEmpire.GameLogic.Missions.Templates.ShipDonationMissionTemplate.Load(immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["ShipDonationMission"], currSect, questGiver);
                    currSect++;
					allMissions[questGiver].Add(sDonationMissionTemplate);
				}

				//ResearchMissions
				LostEmpire.GameLogic.Missions.Templates.ResearchMissionTemplate researchMissionTemplate;
                currSect = 0;
                while (immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections.ContainsKey("ResearchMission") &&
                    immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["ResearchMission"].Rows > currSect + 1)
                {
                    researchMissionTemplate = LostEmpire.GameLogic.Missions.Templates.ResearchMissionTemplate.Load(immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["ResearchMission"], currSect, questGiver);
                    currSect++;
					allMissions[questGiver].Add(researchMissionTemplate);
				}

				//AttackMissions
				LostEmpire.GameLogic.Missions.Templates.AttackMissionTemplate attackMissionTemplate;
                currSect = 0;
                while (immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections.ContainsKey("AttackMission") &&
                    immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["AttackMission"].Rows > currSect + 1)
                {
                    attackMissionTemplate = LostEmpire.GameLogic.Missions.Templates.AttackMissionTemplate.Load(immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["AttackMission"], currSect, questGiver);
                    currSect++;
					allMissions[questGiver].Add(attackMissionTemplate);
				}

				//CollectMissions
				LostEmpire.GameLogic.Missions.Templates.CollectMissionTemplate collectMissionTemplate;
                currSect = 0;
                while (immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections.ContainsKey("CollectMission") &&
                    immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["CollectMission"].Rows > currSect + 1)
                {
                    collectMissionTemplate = LostEmpire.GameLogic.Missions.Templates.CollectMissionTemplate.Load(immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["CollectMission"], currSect, questGiver);
                    currSect++;
					allMissions[questGiver].Add(collectMissionTemplate);
				}

                //TradeTreatMissions
                LostEmpire.GameLogic.Missions.Templates.TradeTreatyMissionTemplate tradeTreatyMissionTemplate;
                currSect = 0;
                while (immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections.ContainsKey("TradeTreatyMission") &&
                    immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["TradeTreatyMission"].Rows > currSect + 1)
                {
                    tradeTreatyMissionTemplate = LostEmpire.GameLogic.Missions.Templates.TradeTreatyMissionTemplate.Load(immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["TradeTreatyMission"], currSect, questGiver);
                    currSect++;
                    allMissions[questGiver].Add(tradeTreatyMissionTemplate);
                }

                //Combined forces missions
                LostEmpire.GameLogic.Missions.Templates.CombinedForcesMissionTemplate combinedForcesMissionTemplate;
                currSect = 0;
                while (immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections.ContainsKey("CombinedForcesMission") &&
                    immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["CombinedForcesMission"].Rows > currSect + 1)
                {
                    combinedForcesMissionTemplate = LostEmpire.GameLogic.Missions.Templates.CombinedForcesMissionTemplate.Load(immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["CombinedForcesMission"], currSect, questGiver);
                    currSect++;
                    allMissions[questGiver].Add(combinedForcesMissionTemplate);
                }

				//Defend Missions
				LostEmpire.GameLogic.Missions.Templates.DefendMissionTemplate defendMissionTemplate;
                currSect = 0;
                while (immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections.ContainsKey("DefendMission") &&
                    immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["DefendMission"].Rows > currSect + 1)
                {
                    defendMissionTemplate = LostEmpire.GameLogic.Missions.Templates.DefendMissionTemplate.Load(immortalsSheets["DATA_" + questGiver.ToString() + "Missions"].Sections["DefendMission"], currSect, questGiver);
                    currSect++;
				    allMissions[questGiver].Add(defendMissionTemplate);
				}
			}
		}

		public void AcceptCurrentlyPresentedMission(Player player)
		{
			playerMissionManagers[player].AcceptCurrentlyPresentedMission();
		}

		public void AcceptCurrentlyPresentedAlliance(Player player, QuestGiver questGiver)
		{
			playerMissionManagers[player].AcceptCurrentlyPresentedAlliance(questGiver);
		}

		public void DeclineCurrentlyPresentedAlliance(Player player, QuestGiver questGiver)
		{
			playerMissionManagers[player].DeclineCurrentlyPresentedAlliance(questGiver);
		}

		public void WaitCurrentlyPresentedAlliance(Player player, QuestGiver questGiver)
		{
			playerMissionManagers[player].WaitCurrentlyPresentedAlliance(questGiver);
		}

		public bool CanPerformDonation(Player player)
		{
			return playerMissionManagers[player].CanPerformDonation();
		}

		public void PerformDonation(Player player)
		{
			playerMissionManagers[player].PerformDonation();
		}

		/// <summary>
		/// Declining and refusing are passed on as two separate calls on the player's manager.
		/// </summary>
		public void DeclineCurrentlyPresentedMission(Player player)
		{
			playerMissionManagers[player].DeclinePresentedMission();
		}

		public void RefusePresentedMission(Player player)
		{
			playerMissionManagers[player].RefusePresentedMission();
		}

		public void AbortCurrentMission(Player player)
		{
			playerMissionManagers[player].AbortCurrentMission();
		}

		/// <summary>
		/// A negative id returns null before the lookup, so that case never throws for a player
		/// without a manager.
		/// </summary>
		public Mission GetMission(int id, Player player)
		{
			if (id < 0)
				return null;
			return playerMissionManagers[player].GetMission(id);
		}

		/// <summary>
		/// Missions advance only while Transcendence is an active victory condition; otherwise no
		/// manager is updated that turn.
		/// </summary>
		public void TurnUpdate()
		{
			if (modInitiate.VictoryConditionManager.GetVictoryConditions()[VictoryCondition.Transcendence])
			{
				// Covers at most the one current-player manager, and none in a network game.
				foreach (PlayerMissionManager pmm in playerMissionManagers.Values)
				{
					pmm.TurnUpdate();
				}
			}
		}

	}
}
