/*
 * A minor race is an AI player that builds up parts each turn and adds one cheap ship, drawn from
 * its least common hull class, whenever its reserve allows. It keeps a standing from 0 to 99
 * toward each player index, and this standing drives its attitude, the random supply requests,
 * demands and science gifts, and its attacks. Standing erodes while rival colonies sit within
 * STANDINGDISTINFLUENCE of its own systems. InitializeMinorRaceInfo must fill the static tables
 * from a sheet before any MinorRace is built, because the constructor and MRInfo look up
 * MinorRaceInfo by the player's Index.
 */
#region Using namespaces

using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Science;
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.News;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using ExcelLoader;
using System.Globalization;

#endregion

namespace LostEmpire.GameLogic.MinorRaces
{
    class MinorRace : Player
    {
		/* Pseudo readonly statics ...
		 */
        public static readonly ConfigArray<int, IAttitudeIndexer, Attitude> AttitudeTreshold = new ConfigArray<int, IAttitudeIndexer, Attitude>(new int[] { 15, 35, 50, 75, 99 });
        /// <summary>
        /// Keyed by the minor race's player Index; InitializeMinorRaceInfo adds ids 10 to 37.
        /// </summary>
        public static Dictionary<int, MinorRaceInfo> MinorRaceInfo = new Dictionary<int, MinorRaceInfo>();
        /// <summary>
        /// One entry per power level 0 to 4; it must be filled before MinorRaceInfo entries are
        /// read, since their constructor indexes into it.
        /// </summary>
        public static MinorRacePL[] MinorRacePowerLevels = new MinorRacePL[5];

		/// <summary>
		/// Radius of the bounding sphere around each own system that is used for both the standing
		/// bleed and the range test.
		/// </summary>
		public const int STANDINGDISTINFLUENCE = 700;


		/* The class's fields ...
		 */
		private int partsInReserve;
		private MinorRaceFleetMovement fleetMovement;

		/// <summary>
		/// Standing per player index; the clamps in GiveParts, AddToStanding and StandingBleed keep
		/// it within 0 to 99.
		/// </summary>
		private int[] standing = new int[10];
		/// <summary>
		/// Only ActivateTradeTreaty sets entries here; otherwise they come from loaded data.
		/// </summary>
		private bool[] tradeTreaties = new bool[10];

		// if wanting to attack places, but out of reach, it remembers those places ...
		private Dictionary<int, bool> attackWishes = new Dictionary<int, bool>();


		/* Public methods ...
		 */

		public MinorRace(int id, Sciences sciences, RaceDescription raceDescription)
			: base(id, sciences, raceDescription)
		{
			for (int a = 0; a < standing.Length; a++)
			{
				// A start of 49 falls under the third threshold (35 < 49 <= 50), so GetAttitude
				// begins at Attitude index 2.
				standing[a] = 49;
			}
			// Needs InitializeMinorRaceInfo to have run, or the lookup by Index fails.
			Name = MinorRaceInfo[Index].Name;
			fleetMovement = new MinorRaceFleetMovement(this);
			partsInReserve = 0;
		}

		/// <summary>
		/// The parts gain grows in integer steps of 30 turns: at turn 65 the term 65/30 is 2, so
		/// the reserve gains 50*3 = 150.
		/// </summary>
		public override void TurnUpdate()
		{
			// the minor race gathers parts for new ships, more the later the game is ...
			partsInReserve += 50 * (1 + modInitiate.TurnNo / 30);

			StandingBleed();
			fleetMovement.TurnUpdate();
			RandomContactMessages();	// random message from one to another player (e.g. friendly/greeting/trade requests ...
			
			/// the minor race only builds "cheap" ships ( and only to counter the player's ...
			/// we do not want many more ships than the player, just inspire him once and awhile ...

			// the new ship is the "weakest" -> however many there are all around ...
			Dictionary<HullClasses, float> overallShips = new Dictionary<HullClasses, float>();
			// Counts ships per hull class over all owned fleets, then turns the counts into shares
			// of the total.
			float sum = 0;
			overallShips.Add(HullClasses.Patrol, 0);
			overallShips.Add(HullClasses.Frigate, 0);
			overallShips.Add(HullClasses.Destroyer, 0);
			overallShips.Add(HullClasses.Cruiser, 0);
			foreach (Fleet fleet in OwnedFleets.Values)
			{
				foreach (Ship ship in fleet)
				{
					overallShips[ship.HullDesign.HullClass] = overallShips[ship.HullDesign.HullClass] + 1;
					sum++;
				}
			}

			overallShips[HullClasses.Patrol] = overallShips[HullClasses.Patrol] / sum;
			overallShips[HullClasses.Frigate] = overallShips[HullClasses.Frigate] / sum;
			overallShips[HullClasses.Destroyer] = overallShips[HullClasses.Destroyer] / sum;
			overallShips[HullClasses.Cruiser] = overallShips[HullClasses.Cruiser] / sum;
			
			// Picks the class with the smallest share; strict comparisons keep the earlier class
			// on ties. With 4 patrols, 2 frigates, 1 destroyer and 1 cruiser the shares are 0.5,
			// 0.25, 0.125 and 0.125, so Destroyer wins.
			HullClasses smallestCount = HullClasses.Patrol;
			if (overallShips[HullClasses.Frigate] < overallShips[smallestCount])
				smallestCount = HullClasses.Frigate;
			if (overallShips[HullClasses.Destroyer] < overallShips[smallestCount])
				smallestCount = HullClasses.Destroyer;
			if (overallShips[HullClasses.Cruiser] < overallShips[smallestCount])
				smallestCount = HullClasses.Cruiser;
			
			// A ship is started once the reserve covers a third of its cost, but the full cost is
			// deducted, so the reserve may drop below zero until later turns refill it.
			if (HullDesigns[smallestCount, 0].BuildCost / 3 <= partsInReserve)
			{
				Fleet fleet = FindFleetForNewShip();
				Ship ship = new Ship(HullDesigns[smallestCount, 0], Index);
				ship.Role = Role.Wolf;
				fleet.AddShip(ship);
				partsInReserve -= HullDesigns[smallestCount, 0].BuildCost;
			}
		}

        /// <summary>
        /// Reuses a random fleet once the race owns at least OptimalFleetCount fleets; otherwise,
        /// or if none is returned, a new fleet is created at a random colonized system's new-fleet
        /// position.
        /// </summary>
        private Fleet FindFleetForNewShip()
        {
			Fleet fleet = null;

			// take a random own fleet if there are enough fleets, otherwise create a new one
			if (OwnedFleets.Count >= OptimalFleetCount)
			{
				fleet = RandomOwnedFleet();
			}

			if (fleet == null)
			{
				fleet = Fleet.CreateFleet(Index);
				PlanetarySystem ownSystem = RandomColonizedSystem();
				fleet.Position = ownSystem.GetNewFleetPosition();
			}

			return fleet;
        }

		public int OptimalFleetCount
		{
			// Integer division: 5 colonized systems give 2, and a single system gives 0, so any
			// existing fleet then counts as enough.
			get { return this.ColonizedSystems.Count / 2; }
		}

		/// <summary>
		/// Runs only for players that have colonies in range and know this race; each check draws
		/// fresh random numbers.
		/// </summary>
		private void RandomContactMessages()
		{
			foreach (Player player in modInitiate.ActivePlayers.Values)
			{
				if (IsPlayerInRange(player) && player.KnowsPlayer(this))
				{
					if (standing[player.Index] > 3)
					{
						// Needs both a roll under the standing and a 4% roll. Requested amounts
						// scale with power level and turn: at PL 2 the base is 300 to 750, and at
						// turn 20 it is multiplied by 3.
						if (modInitiate.Random.Next(100) < standing[player.Index] && modInitiate.Random.Next(100) < 4)
						{
							player.Messages.Enqueue(new MinorRaceMessage(Index, player.Index, MinorMessage.ReqSupplies, (int)((modInitiate.Random.Next(100 + MRInfo.PL * 100, 251 + MRInfo.PL * 250)) *(1f + modInitiate.TurnNo / 10f)), MinorMessage.ReplyOk));
						}
						else if (modInitiate.Random.Next(100) < standing[player.Index] && modInitiate.Random.Next(100) < 2)
						{
							GiveScience(player);
						}
					}
					if (modInitiate.Random.Next(100) < 2)
					{
						if (standing[player.Index] > 2)
						{
							// Supply demands go to the global ContactMessages list rather than the
							// player's own queue. Standings of 2 or below turn the demand into an
							// angry tribute demand.
							modInitiate.ContactMessages.Add(new MinorRaceMessage(Index, player.Index, MinorMessage.DemandSupplies, (int)((modInitiate.Random.Next(100 + MRInfo.PL * 100, 251 + MRInfo.PL * 250)) * (1f + modInitiate.TurnNo / 10f)), MinorMessage.ReplyYesFriendly, MinorMessage.ReplyNoFriendly, MinorMessage.ReplyLackResources));
						}
						else
						{
							modInitiate.ContactMessages.Add(new MinorRaceMessage(Index, player.Index, MinorMessage.DemandTribute, (int)((modInitiate.Random.Next(100 + MRInfo.PL * 100, 251 + MRInfo.PL * 250)) * (1f + modInitiate.TurnNo / 10f)), MinorMessage.ReplyYesAngry, MinorMessage.ReplyNoAngry, MinorMessage.ReplyLackResources));
						}
					}
					// An attack is tried after turn 40 on a roll above the standing with a 1-in-15
					// chance, or every turn while an earlier wish is pending. A failed send
					// records a wish, and a successful one clears it.
					if ((modInitiate.Random.Next(100) > standing[player.Index]
						&& modInitiate.Random.Next(0, 15) == 0 && modInitiate.TurnNo > 40)
						|| attackWishes.ContainsKey(player.Index))
					{
						if (!fleetMovement.SendAttackFleet(player))
						{
							if (!attackWishes.ContainsKey(player.Index))
							{
								attackWishes.Add(player.Index, true);
							}
						}
						else
						{
							if (attackWishes.ContainsKey(player.Index))
							{
								attackWishes.Remove(player.Index);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects the player's sciences in this race's science area that the player can currently
		/// get, and picks one at random. The news reports the level before IncreaseLevel raises it.
		/// Nothing happens if none qualify.
		/// </summary>
		private void GiveScience(Player player)
		{
			List<IScience> list = new List<IScience>();
			foreach (IScience science in player.AllSciences.Values)
			{
				if (science.Data.ScienceArea == this.MRInfo.SciArea && player.IsScienceAvailable(science))
				{
					list.Add(science);
				}
			}
			if (list.Count > 0)
			{
				IScience science2 = list[modInitiate.Random.Next(0, list.Count)];
				player.Messages.Enqueue(new MinorRaceMessage(Index, player.Index, science2.Data.ID));
				modNews.AddNews(player.Index, NewsType.NewInvention, new NewsVariable(NewsData.SciName, science2.Data.Name), new NewsVariable(NewsData.SciLevel, science2.Level.ToString()));
				science2.IncreaseLevel();
			}
		}

		public void GiveParts(int parts, Player donater)
		{
			partsInReserve += parts;
			// Integer division: 120 parts raise the standing by 2, and fewer than 50 parts raise
			// nothing.
			standing[donater.Index] += parts / 50;
			standing[donater.Index] = Math.Min(99, standing[donater.Index]);
		}

		/// <summary>
		/// A rival system is counted once for each own system it lies near, so overlapping spheres
		/// weigh it more than once.
		/// </summary>
		private void StandingBleed()
		{
			// in range enemies decrease race standing...
			List<PlanetarySystem> enemySystems = new List<PlanetarySystem>();
			foreach (PlanetarySystem planetarySystem in ColonizedSystems.Values)
			{
				foreach (
					PlanetarySystem inRangePlanetarySystem in
						modInitiate.QuadTree.GetItemsInRange<PlanetarySystem>(new BoundingSphere(planetarySystem.Position, STANDINGDISTINFLUENCE)))
				{
					if (inRangePlanetarySystem.Owner != this && inRangePlanetarySystem.Owner != null)
					{
						if (inRangePlanetarySystem.Owner.Active == PlayerType.AI || inRangePlanetarySystem.Owner.Active == PlayerType.Human)
						{
							enemySystems.Add(inRangePlanetarySystem);
						}
					}
				}
			}
			// if any enemy in range of the minor race the standing decreases... 
			int[] playerCount = new int[10];
			foreach (PlanetarySystem planetarySystem in enemySystems)
			{
				playerCount[planetarySystem.Owner.Index]++;
			}
			foreach (Player player in modInitiate.ActivePlayers.Values)
			{
				if (player.Active == PlayerType.Human)
				{
					// Only human players lose standing, and only on a 1-in-5 roll. The loss is the
					// player's count times a factor from 0.2 to 1.0, at least 1; with 3 counted
					// systems it is 1 to 3.
					if (modInitiate.Random.Next(5) == 0) // the the smaller the number, the easier is to keep the friendship
					{
						standing[player.Index] -= Math.Max(1, (int)((modInitiate.Random.NextDouble() * 0.8 + 0.2f) * playerCount[player.Index]));
						standing[player.Index] = standing[player.Index] < 0 ? 0 : standing[player.Index];
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the index of the first threshold the standing does not exceed: 15 gives 0 and 76
		/// gives 4. A standing above 99 reaches the exception.
		/// </summary>
		public override Attitude GetAttitude(Player withPlayer)
		{
			for (int i = 0; i < AttitudeTreshold.Length; i++)
			{
				if (standing[withPlayer.Index] <= AttitudeTreshold[i])
				{
					return (Attitude) i;
				}
			}
			throw new Exception("Must return valid value");
		}

		public override string GetAttitudeText(Player withPlayer)
		{
			return LanguageData.getMinorRaceAttitudeNames(this.GetAttitude(withPlayer), GameData.Language);
		}

        /// <summary>
        /// Copies the private standing into the inherited standings array for human and AI players
        /// only.
        /// </summary>
        public override void CalcultateStandings()
        {
			// I don't think that we have to change anything for minor races ...
			foreach (Player player in modInitiate.players)
			{
				if (player != null)
				{
					if (player.Active == PlayerType.Human || player.Active == PlayerType.AI)
					{
						standings[player.Index] = standing[player.Index];
					}
				}
			}
        }

		/// <summary>
		/// Reports war with every player regardless of standing.
		/// </summary>
		public override bool IsAtWar(Player withPlayer)
		{
			return true;
		}

		#region Additional stuff required for minor races

		/// <summary>
		/// Adds an amount to the standing of the minor race toward a player
		/// </summary>
		/// <param name="withPlayer"></param>
		/// <param name="amount"></param>
		public void AddToStanding(Player withPlayer, int amount)
		{
			standing[withPlayer.Index] += amount;
			standing[withPlayer.Index] = Math.Max(0,Math.Min(99,standing[withPlayer.Index]));
		}

		/// <summary>
		/// Activates a trade treaty with a player
		/// </summary>
		/// <param name="withPlayer"></param>
		public void ActivateTradeTreaty(Player withPlayer)
		{
			tradeTreaties[withPlayer.Index] = true;
		}

		/// <summary>
		/// Checks, if a this minor race has a trade treaty with a player
		/// </summary>
		/// <param name="withPlayer"></param>
		/// <returns></returns>
		public bool HasTradeTreaty(Player withPlayer)
		{
			return tradeTreaties[withPlayer.Index];
		}

		/// <summary>
		/// Checks, if the player has colonies around the minor race colonies
		/// </summary>
		/// <param name="player"></param>
		/// <returns></returns>
		public bool IsPlayerInRange(Player player)
		{
			// True as soon as any system owned by the player lies within STANDINGDISTINFLUENCE of
			// any colonized system of this race.
			foreach (PlanetarySystem planetarySystem in ColonizedSystems.Values)
			{
				foreach (PlanetarySystem enemyPlanetarySystem in modInitiate.QuadTree.GetItemsInRange<PlanetarySystem>(new BoundingSphere(planetarySystem.Position, STANDINGDISTINFLUENCE)))
				{
					if (enemyPlanetarySystem.Owner == player)
					{
						return true;
					}
				}
			}
			return false;
		}

		public MinorRaceInfo MRInfo
		{
			get { return MinorRace.MinorRaceInfo[Index]; }
		}

		

		#endregion

		#region Loading & Saving

		/// <summary>
		/// Pairs the base player data with the minor-race fields; the loading constructor below
		/// reads the same fields back.
		/// </summary>
		public MinorRaceData Store()
		{
			MinorRaceData data = new MinorRaceData();
			data.playerData = this.StorePlayer();
			data.partsInReserve = this.partsInReserve;
			data.standing = this.standing;
			data.tradeTreaties = tradeTreaties;
			return data;
		}

		public MinorRace(Sciences sciences, MinorRaceData data)
			: base(sciences, data.playerData)
		{
			this.partsInReserve = data.partsInReserve;
			this.standing = data.standing;
			tradeTreaties = data.tradeTreaties;
			// The fleet movement helper is not stored, so it is rebuilt here around the loaded
			// race.
			fleetMovement = new MinorRaceFleetMovement(this);
		}

		#endregion

		#region Initialization

		public static void InitializeMinorRaceInfo(Sheet sheet)
		{
			SheetSection minorRacePowerLevelsSection = sheet.Sections["PowerLevels"];
			for (int powerLevel = 0; powerLevel < 5; powerLevel++)
			{
				MinorRacePowerLevels[powerLevel] = new MinorRacePL(minorRacePowerLevelsSection, (PowerLevel)powerLevel);
			}
			SheetSection minorRaceInfoSection = sheet.Sections["RaceInfo"];
			// Minor race ids run from 10 to 37 inclusive, which matches the keys used by the
			// constructor's MinorRaceInfo[Index] lookup.
			for (int i = 10; i <= 37; i++)
			{
				MinorRaceInfo.Add(i, new MinorRaceInfo(minorRaceInfoSection, i));
			}
		}

		#endregion
    }

	/// <summary>
	/// Per-power-level settings read from the PowerLevels section, one column per level number.
	/// </summary>
	class MinorRacePL
	{
		public readonly PowerLevel PowerLevel;
		public readonly int MinSystems;
		public readonly int MaxSystems;
		public readonly float Patrols;
		public readonly float Frigates;
		public readonly float Destroyers;
		public readonly float Cruisers;

		public MinorRacePL(SheetSection section, PowerLevel powerLevel)
		{
			PowerLevel = powerLevel;
			MinSystems = int.Parse(section["minSystems", ((int)powerLevel).ToString()]);
			MaxSystems = int.Parse(section["maxSystems", ((int)powerLevel).ToString()]);
			// Floats are parsed with the invariant culture, so the sheet's decimal point works
			// regardless of the thread culture.
			Patrols = float.Parse(section["patrols", ((int)powerLevel).ToString()], CultureInfo.InvariantCulture);
			Frigates = float.Parse(section["frigates", ((int)powerLevel).ToString()], CultureInfo.InvariantCulture);
			Destroyers = float.Parse(section["destroyers", ((int)powerLevel).ToString()], CultureInfo.InvariantCulture);
			Cruisers = float.Parse(section["cruisers", ((int)powerLevel).ToString()], CultureInfo.InvariantCulture);
		}
	}

	class MinorRaceInfo
	{
		public readonly string Name;
		public readonly Race Race;
		public readonly string Greeting;
		public readonly string Description;
		public readonly Sci_Areas SciArea;
		public readonly MinorRacePL PowerLevel;

		public MinorRaceInfo(SheetSection section, int id)
		{
			Name = section["name", id.ToString()];
			// The power column is an index into MinorRacePowerLevels, so those must already be
			// loaded.
			PowerLevel = MinorRace.MinorRacePowerLevels[int.Parse(section["power", id.ToString()])];
			Description = section["description", id.ToString()];
			Greeting = section["greeting", id.ToString()];
			// The race column must hold a Race member name, since Enum.Parse throws on anything
			// else.
			Race = (Race)Enum.Parse(typeof(Race), section["race", id.ToString()]);
			// Reads sciarea for this id, so every race gets its own science area.
			SciArea = (Sci_Areas)int.Parse(section["sciarea", id.ToString()]);
		}

		/// <summary>
		/// Numeric power level (0 to 4), used to scale the amounts in supply requests and demands.
		/// </summary>
		public int PL { get { return (int)PowerLevel.PowerLevel; } }
	}
}
