/*
 * Drives one computer player's turn. CalculateStrategy runs DoEconomy first, which tunes the
 * player's mineral, credit and food distribution values against what the current strategic state
 * asks for, retypes colonized systems, assigns leaders and queues research, ending with
 * ResearchSpesific picking random reachable sciences per group. CalculateStrategy then counts
 * wars, drains the diplomacy heaps for logging, and moves StrategicSM and WarSM between peace,
 * expansion, preparation and war states. Shared state lives on the Player and in statics on
 * modInitiate (Random, TurnNo, Stars, ActivePlayers, VictoryConditionManager), so results vary
 * with the random sequence and the turn number. After the state choice the alert level is set, and
 * the war state's Execute runs before the strategic state's.
 */
using System;
using System.Collections.Generic;
using LostEmpire.AI.StateMachine.States;
using LostEmpire.AI.Strategies;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Science;
using Microsoft.DirectX;
using ExcelLoader;
using LostEmpire.NewStarmapStuff;

namespace LostEmpire.AI
{
	static class HighLevelAI
	{
		public enum ResourceType
		{
			CREDITS,
			MINERALS,
			FOOD
		}

		#region DoLeaderManagement

		/// <summary>
		/// Puts every leader in the Miner position on each call, whatever position it held before;
		/// nothing about the player's situation is consulted.
		/// </summary>
		private static void DoLeaderManagement(Player player)
		{
			foreach(Leader leader in player.Leaders.Values)
				leader.position = LeaderPositions.Miner;
		}

		#endregion DoLeaderManagement

		#region GetProductionQueueStatus

		/// <summary>
		/// Returns true if any colonized system has an empty build queue.
		/// </summary>
		private static bool GetProductionQueueStatus(Player player)
		{
			// Starts false, so a player with no colonized systems reports no empty queue; the loop
			// does not stop early, and any one system with a zero-length queue makes the result
			// true.
			bool emptyQueue = false;
			foreach (PlanetarySystem system in player.ColonizedSystems.Values)
			{
				if (system.BuildQueue.Length == 0f)
				{
					emptyQueue = true;
				}
			}
			return emptyQueue;
		}

		#endregion GetProductionQueueStatus

		#region GetLowestDomnationScore

		/// <summary>
		/// Returns the player with the lowest empire size score.
		/// </summary>
		private static Player GetLowestDomnationScore()
		{
			// Keeps the first player with the strictly smallest EmpireSize score, so on a tie the
			// earlier entry in the sorted list wins; an empty list, or scores all equal to
			// int.MaxValue, leave the result null.
			List<PlayerScore> scores = modInitiate.VictoryConditionManager.GetSortedPlayerScores();
			Player lowestPlayer = null;
			int lowestScore = int.MaxValue;
			foreach (PlayerScore score in scores)
			{
				if (score.Scores[Score.EmpireSize] < lowestScore)
				{
					lowestScore = score.Scores[Score.EmpireSize];
					lowestPlayer = score.player;
				}
			}
			return lowestPlayer;
		}

		#endregion GetLowestDomnationScore

		#region GetLowestScienceScore

		/// <summary>
		/// Returns the player with the lowest science score.
		/// </summary>
		private static Player GetLowestScienceScore()
		{
			// Same scan as the empire-size version but on the Science score: ties go to the
			// earlier entry and an empty list returns null.
			List<PlayerScore> scores = modInitiate.VictoryConditionManager.GetSortedPlayerScores();
			Player lowestPlayer = null;
			int lowestScore = int.MaxValue;
			foreach (PlayerScore score in scores)
			{
				if (score.Scores[Score.Science] < lowestScore)
				{
					lowestScore = score.Scores[Score.Science];
					lowestPlayer = score.player;
				}
			}
			return lowestPlayer;
		}

		#endregion GetLowestScienceScore

		#region DoPlanetManagement

		/// <summary>
		/// Every colonized system is visited; with more than four colonies each visit recomputes
		/// the trade hub, then non-capital outposts are retyped by a fixed order of tests in which
		/// the first match wins.
		/// </summary>
		private static void DoPlanetManagement(Player player)
		{
			foreach(PlanetarySystem system in player.ColonizedSystems.Values)
			{
				float vectorSumX = 0.0f;
				float vectorSumZ = 0.0f;
				bool HaveTradeSystem = false;
				// The hub search runs only with five or more colonies; because it sits inside the
				// outer loop, once one visit marks a system Trade, later visits see
				// HaveTradeSystem true and change nothing.
				if (player.ColonizedSystems.Count > 4)
				{
					foreach (PlanetarySystem systems in player.ColonizedSystems.Values)
					{
						if (systems != player.Capital)
						{
							vectorSumX += systems.Position.X;
							vectorSumZ += systems.Position.Z;
						}
						if (systems.SystemType == SystemTypes.Trade)
						{
							HaveTradeSystem = true;
						}
					}
					//The "average" position of all the systems
					// - 1 because we dont take the capital into account
					float avgX = vectorSumX / (player.ColonizedSystems.Count - 1);
					// The divisor matches the number of positions summed only when the capital is
					// itself one of the colonized systems. Example: five colonies with non-capital
					// X positions 0, 10, 20 and 30 give avgX = 60 / 4 = 15.
					float avgZ = vectorSumZ / (player.ColonizedSystems.Count - 1);

					// Create a Vector3 with the "average" position
					Vector3 ColonyPosition = new Vector3(avgX, 0, avgZ);

					// Starting point for distance comparison
					float ClosestSystemDistance = float.MaxValue;
					// -1 means no non-capital system was found; Index holds the system's own Index
					// and is used below to look it up in modInitiate.Stars, so the two numberings
					// must agree.
					int Index = -1;
					// Go trough all the systems and find the closest system to our "ColonyPosition"
					foreach (PlanetarySystem systems in player.ColonizedSystems.Values)
					{
						// Do not test the capital
						if (systems != player.Capital)
						{
							// Calculate if the current system is closer than the previos closest
							float TempDistance = (ColonyPosition - systems.Position).Length();
							// Strict less-than keeps the first of several systems at equal
							// distance from the average position.
							if (TempDistance < ClosestSystemDistance)
							{
								// Found a new closest system
								Index = systems.Index;
								ClosestSystemDistance = TempDistance;
							}
						}
					}
					// A player that already owns a Trade system keeps that as its hub; the nearest
					// system is retyped only when no Trade system exists.
					if (Index != -1 && !HaveTradeSystem)
					{
						// Set the new closest system to system type of trade.
						PlanetarySystem tmp = modInitiate.Stars[Index];
						tmp.SystemType = SystemTypes.Trade;
					}
				}

				// Only non-capital systems still typed Outpost are retyped, so a system made Trade
				// above, or one already given another type, is left alone. If none of the tests
				// below match, the system stays an Outpost.
				if ((system != modInitiate.Stars[player.Capital.Index]) && (system.SystemType == SystemTypes.Outpost) && (system.SystemType != SystemTypes.Trade))
				{
					// About one call in ten turns the outpost into Construction before any other
					// test. The later thresholds scale with MaxPopulation: with a maximum of 100,
					// a population of 80 clears the 0.7 tests (over 70) but not the Metropolis
					// test (over 88).
					if (modInitiate.Random.NextDouble() < 0.10f)
						system.SystemType = SystemTypes.Construction;
					else if (((player.TotalCreditsProduction < 0)) && (system.TradePorts > system.AgricultureArea) && (system.Population > (system.MaxPopulation(system.Owner) * 0.7f)))
						system.SystemType = SystemTypes.Trade;
					else if ((system.Population > (system.MaxPopulation(system.Owner) * 0.7f)) &&
						(system.ConstructionCapacity > system.TradePorts) && (system.TotalFoodProduction > 30))
						system.SystemType = SystemTypes.Construction;
					else if ((system.Population > (system.MaxPopulation(system.Owner) * 0.88f)) &&
						(system.TradePorts > (system.MaxTradePorts() * 0.88f)) && (player.TotalFoodProduction > 100))
						system.SystemType = SystemTypes.Metropolis;
					else if (system.AgricultureArea > system.MineralDensity && system.AgricultureArea > 0)
						system.SystemType = SystemTypes.Aggriculture;
					else if (system.MineralDensity > 0)
						system.SystemType = SystemTypes.Mining;
					else if (system.CreditsProduction > 0)
						system.SystemType = SystemTypes.Trade;
				}
			}
		}

		#endregion DoPlanetManagement

		#region DoEconomy

		private static void DoEconomy(Player player)
		{
			// The credit target counts both production and stock: production 50, stock 200 and a
			// CreditsScience fraction of 0.2 give 50; the int cast truncates toward zero.
			float tmp = player.TotalCreditsProduction * player.StrategicSM.CurrentState.CreditsScience +
				player.CreditsStock * player.StrategicSM.CurrentState.CreditsScience;
			int creds = (int)tmp;
			tmp = player.TotalMineralProduction * player.StrategicSM.CurrentState.MineralsImprovements +
				player.MineralStock * player.StrategicSM.CurrentState.MineralsImprovements;
			int mins = (int)tmp;

			// Upping the amount of minerals to use for improvements, if demand is higher than whats being used
			if (mins > player.MineralsUsedForImprovements)
				while (mins > player.MineralsUsedForImprovements && player.MineralDistribution < 2.0f)
				{
					player.MineralDistribution += 0.1f;   // increases the chance to get more minerals for improvements
					// Inside the loops the target is recomputed from production alone, without the
					// stock term, so it can drop below the starting target after the first pass.
					// Upward steps stop at a distribution of 2.0, about ten steps from 1.0.
					tmp = player.TotalMineralProduction * player.StrategicSM.CurrentState.MineralsImprovements;
					mins = (int)tmp;
				}

			// Downing the amount of minerals to use for improvements, if demand is lower than whats being used
			else if (mins < player.MineralsUsedForImprovements)
				while (mins < player.MineralsUsedForImprovements)
				{
					// The lower bound is checked after the decrement, so the distribution ends
					// just below 0.6 rather than at it.
					player.MineralDistribution -= 0.1f;   // reduce the chance to get more minerals for improvements
					tmp = player.TotalMineralProduction * player.StrategicSM.CurrentState.MineralsImprovements;
					mins = (int)tmp;
					// Lower bound for the mineral distribution while reducing.
					if (player.MineralDistribution < 0.6f)
						break;
				}

			// Upping the amount of credits to use for science, if demand is higher than whats being used
			if (creds > player.CreditsUsedForScience)
				while (creds > player.CreditsUsedForScience && player.CreditDistribution < 2.0f)
				{
					// Same upward rule as for minerals: stock drops out of the recomputed target
					// and 2.0 caps the distribution.
					player.CreditDistribution += 0.1f;   // increases the chance to get more credits for Science
					tmp = player.TotalCreditsProduction * player.StrategicSM.CurrentState.CreditsScience;
					creds = (int)tmp;
				}

			// Downing the amount of credits to use for Science, if demand is lower than whats being used
			else if (creds < player.CreditsUsedForScience)
				while (creds < player.CreditsUsedForScience)
				{
					player.CreditDistribution -= 0.1f;   // reduce the chance to get more credits for Science
					tmp = player.TotalCreditsProduction * player.StrategicSM.CurrentState.CreditsScience;
					creds = (int)tmp;
					// As with minerals, the bound is tested after stepping down, leaving the value
					// just under 0.6.
					if (player.CreditDistribution < 0.6f)
						break;
				}

			// These functions need to be called after mineral/credits distribution has ben calculated.
			DoPlanetManagement(player);
			DoLeaderManagement(player);
			// Short food (production under 1 or stock under 200) lowers FoodDistribution in 0.1
			// steps only while production stays under 5 and the value is above 0.75, so it bottoms
			// out near 0.7; otherwise it is raised toward 1.5.
			if (player.TotalFoodProduction < 1 || player.FoodStock < 200)
			{
				while (player.TotalFoodProduction < 5 && player.FoodDistribution > 0.75f)
					player.FoodDistribution -= 0.1f;

				// Find out if we do need a new research on SoilEnrichment
				if (player.TotalFoodProduction < 0)
				{
					// Negative food production activates soil enrichment and inserts it with a
					// first argument of 0 on every turn production stays negative, while the hull
					// and ResearchSpesific entries pass a negated cost instead.
					IScience sciSoilEnrichment = player.SciSystems[Sci_Systems.SoilEnrichment];
					player.ScienceToResearch.Insert(0, sciSoilEnrichment); // HACK PLACING ON TOP
					sciSoilEnrichment.Active = true;
				}
			}
			else
			{
				// if all stars have a positive food production we wont have to spend any mins/creds on food. 
				while (player.TotalFoodProduction > 0 && player.FoodDistribution < 1.5f)
					player.FoodDistribution += 0.1f;

				if (player.TotalFoodProduction > 0)
				{
					// Soil enrichment is dropped only when it is both active and in
					// SciencesBeeingResearched; an active one missing from that collection stays
					// active.
					IScience sciSoilEnrichment = player.SciSystems[Sci_Systems.SoilEnrichment];
					if (player.SciencesBeeingResearched.Contains(sciSoilEnrichment) && sciSoilEnrichment.Active == true)
					{
						sciSoilEnrichment.Active = false;
						player.SciencesBeeingResearched.Remove(sciSoilEnrichment);
					}
				}
			}

			// Find out if we do need a new research on Prospecting
			if (player.TotalMineralProduction < 0)
			{
				if (player.TotalMineralProduction < 0)
				{
					// Mirrors the soil enrichment rule for minerals: negative mineral production
					// activates Prospecting and inserts it with 0 as first argument, and otherwise
					// an active Prospecting under research is stopped.
					IScience sciProspectings = player.SciSystems[Sci_Systems.Prospecting];
					sciProspectings.Active = true;
					player.ScienceToResearch.Insert(0, sciProspectings); // HACK PLACING ON TOP					
				}
			}
			else
			{
				IScience sciProspectings = player.SciSystems[Sci_Systems.Prospecting];
				if (player.SciencesBeeingResearched.Contains(sciProspectings) && sciProspectings.Active == true)
				{
					sciProspectings.Active = false;
					player.SciencesBeeingResearched.Remove(sciProspectings);
				}
			}

			#region Hull Level Management

			IScience sciHullSize = player.SciHullEquip[Sci_HullEquipment.HullSize];

			// Integer division paces hull research at one level per eight turns: on turn 40 the
			// target is 5, so a HullSize level below 5 is activated and queued.
			if (modInitiate.TurnNo / 8 > sciHullSize.Level)
			{
				sciHullSize.Active = true;
				// Records the level current when research is requested; the else branch stops the
				// research only once the turn target has been met and the level has risen past
				// this recorded value.
				player.KnowledgeBase.HullLevel = sciHullSize.Level;
				player.ScienceToResearch.Insert((-sciHullSize.NextLevelCosts()), sciHullSize);
			}
			else if (sciHullSize.Level > player.KnowledgeBase.HullLevel)
			{
				sciHullSize.Active = false;
				player.SciencesBeeingResearched.Remove(sciHullSize);
			}

			#endregion Hull Level Management
			
			ResearchSpesific(player);
		}

		#endregion DoEconomy

		/// <summary>
		/// Picks one random reachable science from each research group and queues it when the turn
		/// count is high enough against its level. Every reachable science in a group is first
		/// deactivated and removed from research, except in the second pass over planetary defence
		/// while at war, and soil enrichment or prospecting while food or mineral production is
		/// negative.
		/// </summary>
		private static void ResearchSpesific(Player me)
		{
			// Only the group matching weaponFocus is handled; a focus outside these four areas
			// skips weapon research entirely.
			if (me.weaponFocus == Sci_Areas.PlasmaWeapons)
			{
				ISciGroup sciPlasmaWeapons = me.SciPlasmaWeapons;
				List<IScience> plasmaSciences = new List<IScience>();
				#region add possible scienses
				foreach (IScience science in sciPlasmaWeapons)
				{
					if (me.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
					{
						plasmaSciences.Add(science);
						if (science.Active == true)
						{
							science.Active = false;
							me.SciencesBeeingResearched.Remove(science);
						}
					}
				}
				#endregion
				// A reachable science must exist, since Random.Next(0, 0) returns 0 and indexing
				// an empty list throws ArgumentOutOfRangeException. Random.Next(3, 7) yields 3 to
				// 6, so on turn 30 a divisor of 5 gives 6: a science at level 5 is queued, one at
				// level 6 is not.
				int Index = modInitiate.Random.Next(0, plasmaSciences.Count);
				IScience science2 = plasmaSciences[Index];
				if ((modInitiate.TurnNo / modInitiate.Random.Next(3, 7)) > science2.Level)
				{
					science2.Active = true;
					me.ScienceToResearch.Insert(-science2.NextLevelCosts(), science2);
				}
			}
			else if (me.weaponFocus == Sci_Areas.MissileWeapons)
			{
				ISciGroup sciMissileWeapons = me.SciMissileWeapons;
				List<IScience> missileSciences = new List<IScience>();
				#region add possible scienses
				foreach (IScience science in sciMissileWeapons)
				{
					if (me.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
					{
						missileSciences.Add(science);
						if (science.Active == true)
						{
							science.Active = false;
							me.SciencesBeeingResearched.Remove(science);
						}
					}
				}
				#endregion
				int Index = modInitiate.Random.Next(0, missileSciences.Count);
				IScience science3 = missileSciences[Index];
				if ((modInitiate.TurnNo / modInitiate.Random.Next(3, 7)) > science3.Level)
				{
					science3.Active = true;
					me.ScienceToResearch.Insert(-science3.NextLevelCosts(), science3);
				}
			}
			else if (me.weaponFocus == Sci_Areas.AntimatterWeapons)
			{
				ISciGroup sciAntimatterWeapons = me.SciAntimatterWeapons;
				List<IScience> antimatterSciences = new List<IScience>();
				#region add possible scienses
				foreach (IScience science in sciAntimatterWeapons)
				{
					if (me.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
					{
						antimatterSciences.Add(science);
						if (science.Active == true)
						{
							science.Active = false;
							me.SciencesBeeingResearched.Remove(science);
						}
					}
				}
				#endregion
				int Index = modInitiate.Random.Next(0, antimatterSciences.Count);
				IScience science4 = antimatterSciences[Index];
				if ((modInitiate.TurnNo / modInitiate.Random.Next(3, 7)) > science4.Level)
				{
					science4.Active = true;
					me.ScienceToResearch.Insert(-science4.NextLevelCosts(), science4);
				}
			}
			else if (me.weaponFocus == Sci_Areas.EnergyWeapons)
			{
				ISciGroup sciEnergyWeapons = me.SciEnergyWeapons;
				List<IScience> energySciences = new List<IScience>();
				#region add possible scienses
				foreach (IScience science in sciEnergyWeapons)
				{
					if (me.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
					{
						energySciences.Add(science);
						if (science.Active == true)
						{
							science.Active = false;
							me.SciencesBeeingResearched.Remove(science);
						}
					}
				}
				#endregion
				int Index = modInitiate.Random.Next(0, energySciences.Count);
				IScience science5 = energySciences[Index];
				if ((modInitiate.TurnNo / modInitiate.Random.Next(3, 7)) > science5.Level)
				{
					science5.Active = true;
					me.ScienceToResearch.Insert(-science5.NextLevelCosts(), science5);
				}
			}
			ISciGroup sciPlanetaryWeapons = me.SciPlanetaryWeapons;
			List<IScience> planetSciences = new List<IScience>();
			#region add possible scienses
			foreach (IScience science in sciPlanetaryWeapons)
			{
				if (me.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
				{
					planetSciences.Add(science);
					if (science.Active == true)
					{
						science.Active = false;
						me.SciencesBeeingResearched.Remove(science);
					}
				}
			}
			#endregion
			// Planetary weapons use a divisor of 5 to 8, a slower pace than the weapon-focus
			// groups.
			int Index2 = modInitiate.Random.Next(0, planetSciences.Count);
			IScience science6 = planetSciences[Index2];
			if ((modInitiate.TurnNo / modInitiate.Random.Next(5, 9)) > science6.Level)
			{
				science6.Active = true;
				me.ScienceToResearch.Insert(-science6.NextLevelCosts(), science6);
			}

			#region Assing Defences
			// Counts only other players this one knows and is at war with; the count decides the
			// extra defence pass below and whether the later defence pass deactivates sciences.
			int AtWar = 0;
			foreach (Player player in modInitiate.ActivePlayers.Values)
			{
				if (me != player && me.KnowsPlayer(player))
				{
					if (me.IsAtWar(player))
					{
						AtWar++;
					}
				}
			}
			if (AtWar > 0)
			{
				// sciPlanetaryWeapons and planetSciences are reused as plain holders for each
				// following group.
				sciPlanetaryWeapons = me.SciPlanetaryDefense;
				planetSciences = new List<IScience>();
				#region add possible scienses
				foreach (IScience science in sciPlanetaryWeapons)
				{
					if (me.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
					{
						planetSciences.Add(science);
						if (science.Active == true)
						{
							science.Active = false;
							me.SciencesBeeingResearched.Remove(science);
						}
					}
				}
				#endregion
				Index2 = modInitiate.Random.Next(0, planetSciences.Count);
				science6 = planetSciences[Index2];
				if ((modInitiate.TurnNo / modInitiate.Random.Next(3, 7)) > science6.Level)
				{
					science6.Active = true;
					me.ScienceToResearch.Insert(-science6.NextLevelCosts(), science6);
				}
			}
			// planetSciences is not cleared here or in the passes below, so each random pick draws
			// from this group's reachable sciences plus everything gathered by earlier groups.
			sciPlanetaryWeapons = me.SciEngines;
			#region add possible scienses
			foreach (IScience science in sciPlanetaryWeapons)
			{
				if (me.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
				{
					planetSciences.Add(science);
					if (science.Active == true)
					{
						science.Active = false;
						me.SciencesBeeingResearched.Remove(science);
					}
				}
			}
			#endregion
			Index2 = modInitiate.Random.Next(0, planetSciences.Count);
			science6 = planetSciences[Index2];
			// HighPressureStorage
			IScience forcescience6 = me.SciEngineTechs[Sci_EngineTechs.HighPressureStorage];
			if (science6 != forcescience6 && me.GetAreaLevel(forcescience6.Data.ScienceArea) >= forcescience6.Data.AreaLevel)
			{
				// Random.Next(0, 2 + Level) yields 0 to Level + 1, so HighPressureStorage is
				// always forced while its level is 3 or less, and at level 8 it wins 5 of 10
				// values, half the time.
				int value = modInitiate.Random.Next(0, 2 + (forcescience6.Level));
				if (value <= 4)
				{
					science6 = forcescience6;
				}
			}
			if ((modInitiate.TurnNo / modInitiate.Random.Next(3, 7)) > science6.Level)
			{
				science6.Active = true;
				me.ScienceToResearch.Insert(-science6.NextLevelCosts(), science6);
			}
			sciPlanetaryWeapons = me.SciPlanetaryDefense;
			#region add possible scienses
			foreach (IScience science in sciPlanetaryWeapons)
			{
				if (me.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
				{
					planetSciences.Add(science);
					if (science.Active == true && AtWar == 0)
					{
						science.Active = false;
						me.SciencesBeeingResearched.Remove(science);
					}
				}
			}
			#endregion
			Index2 = modInitiate.Random.Next(0, planetSciences.Count);
			science6 = planetSciences[Index2];
			// Random.Next(5, 10) gives 5 to 9; while at war, active defence sciences are kept
			// rather than deactivated, though they still join the candidate list.
			if ((modInitiate.TurnNo / modInitiate.Random.Next(5, 10)) > science6.Level)
			{
				science6.Active = true;
				me.ScienceToResearch.Insert(-science6.NextLevelCosts(), science6);
			}
			sciPlanetaryWeapons = me.SciSystems;
			#region add possible scienses
			foreach (IScience science in sciPlanetaryWeapons)
			{
				if (me.GetAreaLevel(science.Data.ScienceArea) >= science.Data.AreaLevel)
				{
					planetSciences.Add(science);
					// Soil enrichment and prospecting stay active while their resource production
					// is negative, preserving the requests made in DoEconomy.
					if (science.Active == true &&
						!(science == me.SciSystems[Sci_Systems.SoilEnrichment] && me.TotalFoodProduction < 0) &&
						!(science == me.SciSystems[Sci_Systems.Prospecting] && me.TotalMineralProduction < 0))
					{
						science.Active = false;
						me.SciencesBeeingResearched.Remove(science);
					}
				}
			}
			#endregion
			Index2 = modInitiate.Random.Next(0, planetSciences.Count);
			science6 = planetSciences[Index2];
			if ((modInitiate.TurnNo / modInitiate.Random.Next(5, 10)) > science6.Level)
			{
				science6.Active = true;
				me.ScienceToResearch.Insert(-science6.NextLevelCosts(), science6);
			}
			#endregion
		}

		/// <summary>
		/// Runs the economy for the player and chooses its strategic and war states.
		/// </summary>
		/// <param name="player"></param>
		/// <param name="forceChange"></param>
		public static void CalculateStrategy(Player player, bool forceChange)
		{
			// DoEconomy runs first so its distribution, planet and research changes are in place
			// before states are chosen.
			DoEconomy(player);
			BinaryHeap Enemies = DiplomacyAI.GetEnemies(player);
			// EnemyWars counts every active player at war with this one, without the knows-player
			// filter used in ResearchSpesific.
			int EnemyWars = 0;
			foreach (Player p in modInitiate.ActivePlayers.Values)
			{
				if (player.IsAtWar(p))
				{
					EnemyWars++;
				}
			}
			// The defensive and aggressive branches drain the GetWars heap only to log each war;
			// the aggressive one also sets WarSM to peace when the heap starts empty.
			if (player.StrategicSM.CurrentState is DefenciveState)
			{
				Console.WriteLine("Player " + player.Name + " is in defencive state ");
				BinaryHeap wars = DiplomacyAI.GetWars(player);
				while (wars.Count > 0)
				{
					Player player2 = (Player)wars.Remove();
					if (player.IsAtWar(player2))
					{
						Console.WriteLine("Player " + player.Name + " is in war with " + player2.Name);
					}
				}
			}
			else if (player.StrategicSM.CurrentState is AgressiveState)
			{
				Console.WriteLine("Player " + player.Name + " is in agressive state ");
				BinaryHeap wars = DiplomacyAI.GetWars(player);
				if (wars.Count == 0)
				{
					player.WarSM.ChangeState(PeaceState.GetInstance(player.Index));
				}
				while (wars.Count > 0)
				{
					Player player2 = (Player)wars.Remove();
					if (player.IsAtWar(player2))
					{
						Console.WriteLine("Player " + player.Name + " is in war with " + player2.Name);
					}
				}
			}

			// GetWars is called again because the heap above was emptied by Remove; an aggressive
			// player with no wars returns to peace and expansion.
			if (player.StrategicSM.CurrentState is AgressiveState)
			{
				// we are agresive but no one to attack like in fact the AI will win in diplomacy
				if (DiplomacyAI.GetWars(player).Count == 0)
				{
					player.WarSM.ChangeState(PeaceState.GetInstance(player.Index));
					player.StrategicSM.ChangeState(ExpandingState.GetInstance(player.Index));
				}
			}
			else if (player.StrategicSM.CurrentState is PrepairWarState)
			{
				if (Enemies.Count > 0)
				{
					Console.WriteLine(player.Name + " is preparing war, turn " + player.KnowledgeBase.TurnsInPrepair);
					FuzzyVariables fuzzy = new FuzzyVariables(); 
					// Only the top of the enemies heap is considered each turn.
					Player p2 = (Player)Enemies.Remove();

					float MilitaryToCheck = fuzzy.GetMilitaryPower(player, p2);

					// War is declared when preparation has lasted MaxTurnsBeforeAttack turns or
					// the military comparison exceeds 0.7, but only against a player not already
					// at war, with fewer than two wars running and HullSize above level 7.
					if (player.KnowledgeBase.TurnsInPrepair >= player.KnowledgeBase.MaxTurnsBeforeAttack ||
						MilitaryToCheck > 0.7f)
					{
						IScience sciHullSize = player.SciHullEquip[Sci_HullEquipment.HullSize];
						if (player.IsAtWar(p2) == false && EnemyWars < 2 && sciHullSize.Level > 7)
						{
							DiplomacyAI.DeclareWar(player, p2);
							player.KnowledgeBase.TurnsInPrepair = 0;
						}
					}
					// Runs after the reset, so a turn that declares war leaves TurnsInPrepair at
					// 1; with no enemies the counter does not advance.
					player.KnowledgeBase.TurnsInPrepair += 1;
				}
			}
			else if (player.WarSM.CurrentState is PeaceState)
			{
				// Reached only when the strategic state is neither aggressive nor preparing for
				// war. Leaving preparation halves TurnsInPrepair, e.g. 6 becomes 3, so a later
				// preparation resumes partway rather than from zero.
				if (player.StrategicSM.OldState is PrepairWarState)
				{
					player.KnowledgeBase.TurnsInPrepair /= 2;
					Console.WriteLine(player.Name + " is calming down, turn " + player.KnowledgeBase.TurnsInPrepair);
					player.StrategicSM.ChangeState(ExpandingState.GetInstance(player.Index));
				}
				// The computed win strategy maps Domnation and Elimination to ProductionState,
				// Economic to EconomicState, Science to ScientificState and anything else to
				// ExpandingState; ChangeState is called only when the state differs.
				player.Strategy.StrategyCalculator();

				if (player.Strategy.Strategy == Strategies.WinStrategy.Strategies.Domnation ||
					player.Strategy.Strategy == Strategies.WinStrategy.Strategies.Elimination)
				{
					if (!(player.StrategicSM.CurrentState is ProductionState))
						player.StrategicSM.ChangeState(ProductionState.GetInstance(player.Index));
				}
				else if (player.Strategy.Strategy == Strategies.WinStrategy.Strategies.Economic)
				{
					if (!(player.StrategicSM.CurrentState is EconomicState))
						player.StrategicSM.ChangeState(EconomicState.GetInstance(player.Index));
				}
				else if (player.Strategy.Strategy == Strategies.WinStrategy.Strategies.Science)
				{
					if (!(player.StrategicSM.CurrentState is ScientificState))
						player.StrategicSM.ChangeState(ScientificState.GetInstance(player.Index));
				}
				else if (!(player.StrategicSM.CurrentState is ExpandingState))
					player.StrategicSM.ChangeState(ExpandingState.GetInstance(player.Index));
			}


			// The alert level is set after every state change above and before the war state
			// executes, followed by the strategic state.
			player.KnowledgeBase.SetAlertLevel();

			player.WarSM.CurrentState.Execute();
			player.StrategicSM.CurrentState.Execute();
		}

		#region SetTrigger

		public static void SetTrigger(Player player, ITrigger trigger)
		{
		}

		#endregion SetTrigger

	}
}
