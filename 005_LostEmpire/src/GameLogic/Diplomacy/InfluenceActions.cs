/*
 * Lets one player spend influence and minerals on diplomatic or covert actions against another
 * player. LoadDipInfo fills the static Actions and Pacts tables from a spreadsheet, and every
 * other method reads names, descriptions and cost factors from them, so loading must come first.
 * SetPopupWindow fills an InfluencePopup with the choices for one action. SetNewPopupCost prices
 * the chosen InfluenceEvent and enables Buy only when it is affordable and its pact or war
 * condition holds, and SubtractInfluenceActionCost deducts that price. CalculateDiplomaticActions
 * later applies every pending negotiation between active players through CommitInfluenceAction and
 * then clears them.
 */
using System;
using LostEmpire.GameLogic.News;
using LostEmpire.GameLogic.Science;
using LostEmpire.NewForms.Diplomacy;
using ExcelLoader;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LostEmpire.GameLogic.Diplomacy
{
	internal static class InfluenceActions
	{
		/// <summary>
		/// Indexed by the integer value of InfluenceAction, one slot per enum member; entries stay
		/// null until LoadDipInfo runs.
		/// </summary>
		public static DipActionInfo[] Actions = new DipActionInfo[Enum.GetValues(typeof(InfluenceAction)).Length];
		/// <summary>
		/// Indexed by the integer value of PactTypes; SetPactStatus reads pact names from here for
		/// the popup's requirement text.
		/// </summary>
		public static DipPactInfo[] Pacts = new DipPactInfo[Enum.GetValues(typeof(PactTypes)).Length];

		/// <summary>
		/// Resets nothing on the popup; it only sets type, texts and drop-down items, so the caller
		/// is expected to pass a fresh or cleared popup.
		/// </summary>
		public static void SetPopupWindow(InfluenceAction dipAction, InfluencePopup popup, Player user, Player target)
		{
			DipActionInfo data = Actions[(int)dipAction];

			switch (dipAction)
			{
				case InfluenceAction.Embassy:
				case InfluenceAction.Lobbying:
				case InfluenceAction.AquireStarmap:
					popup.Type = PopupType.Simple;
					popup.Heading = data.Name;
					popup.MainDescription = data.Description;
					break;
				case InfluenceAction.ScienceInformation:
					{
						popup.Type = PopupType.Advanced;
						foreach (Sci_Areas item in Enum.GetValues(typeof(Sci_Areas)))
						{
							// Only science areas the user has not yet learned about from this
							// target are offered, so a fully informed user gets an empty list.
							if (!user.Diplomacy.ScienceInformation[target][item])
							{
								popup.DropDownMenuTop.AddItem(LanguageData.getScienceAreaName(item, GameData.Language), "tahoma", 20).Data = item;
							}
						}

						popup.Heading = data.Name;
						popup.MainDescription = data.Description;
						break;
					}
				case InfluenceAction.AquireScience:
					{
						popup.Type = PopupType.Advanced;
						foreach (IScience targetScience in target.AllSciences.Values)
						{
							// A science is offered only when the target is ahead of the user in it
							// and the user already holds information on that science area;
							// FindEquivilantScience throws if the user lacks a matching science.
							if (targetScience.Level > FindEquivilantScience(user, targetScience).Level && user.Diplomacy.ScienceInformation[target][targetScience.Data.ScienceArea]
								&& targetScience.Level > FindEquivilantScience(user, targetScience).Level)
							{
								popup.DropDownMenuTop.AddItem(targetScience.Data.Name, "tahoma", 20).Data = targetScience;
							}
						}

						popup.Heading = data.Name;
						popup.MainDescription = data.Description;
						break;
					}
				case InfluenceAction.AquireSystem:
					{
						popup.Type = PopupType.Advanced;
						foreach (PlanetarySystem system in target.OwnedSystems.Values)
						{
							if (IsSystemTakeable(system, user))
							{
								popup.DropDownMenuTop.AddItem(system.Name, "tahoma", 20).Data = system;
							}
						}

						// The heading is left unset when no system qualifies, so an empty choice
						// shows the description without a title.
						if (popup.DropDownMenuTop.Items.Count > 0)
						{
							popup.Heading = data.Name;
						}
						popup.MainDescription = data.Description;
						break;
					}
				// Sabotage uses both drop-downs: the top one picks the target system, the bottom
				// one what to damage in it.
				case InfluenceAction.Sabotage:
					{
						popup.Type = PopupType.Advanced2;

						foreach (PlanetarySystem system in target.OwnedSystems.Values)
						{
							popup.DropDownMenuTop.AddItem(system.Name, "tahoma", 20).Data = system;
						}

						foreach (SabotageTarget item in Enum.GetValues(typeof(SabotageTarget)))
						{
							popup.DropDownMenuBottom.AddItem(LanguageData.getSystemProperty((LanguageData.SystemProperties)item, GameData.Language), "tahoma", 20).Data = item;
						}

						// Sabotage checks affordability here from the fixed table costs, since its
						// price does not depend on the chosen system.
						if (data.InfluenceCost > user.Diplomacy.Influence(target) || data.MineralCost > user.MineralStock)
						{
							popup.Buy.Enabled = false;
						}
						else
						{
							popup.Buy.Enabled = true;
						}

						popup.Heading = data.Name;
						popup.MainDescription = data.Description;
						break;
					}
				case InfluenceAction.SpyOnFleet:
				case InfluenceAction.SabotageFleet:
					{
						popup.Type = PopupType.Advanced;
						foreach (Fleet fleet in target.OwnedFleets.Values)
						{
							popup.DropDownMenuTop.AddItem(fleet.Name, "tahoma", 20).Data = fleet;
						}

						popup.Heading = data.Name;
						popup.MainDescription = data.Description;
						break;
					}
				case InfluenceAction.AssinateLeader:
					{
						popup.Type = PopupType.Simple;
						popup.Heading = data.Name;
						popup.MainDescription = data.Description;
						break;
					}
			}
		}

		/// <summary>
		/// Buy ends up enabled only when three things hold: the user can afford the cost, the cost
		/// is known (not the -1 marker), and SetPactStatus reports the pact or war condition as
		/// met.
		/// </summary>
		public static void SetNewPopupCost(InfluenceEvent negotiation, InfluencePopup popup)
		{
			int mineralCost;
			int influenceCost;


			if (GetNegotiationCost(negotiation, out mineralCost, out influenceCost))
			{
				popup.Buy.Enabled = true;
			}
			else
			{
				popup.Buy.Enabled = false;
			}

			// GetNegotiationCost reports -1 for both costs when no object is chosen yet; -1 is
			// below any stock, so it would pass as affordable, and this branch disables Buy
			// instead.
			if (mineralCost >= 0 && influenceCost >= 0)
			{
				popup.MineralCost = mineralCost.ToString();
				popup.InfluenceCost = influenceCost.ToString();
			}
			else
			{
				popup.MineralCost = "-";
				popup.InfluenceCost = "-";
				popup.Buy.Enabled = false;
			}

			bool pactStatus = SetPactStatus(negotiation, popup);
			// Combines the pact condition with the earlier result, so the pact can only keep Buy
			// disabled, never re-enable it.
			popup.Buy.Enabled = popup.Buy.Enabled ? pactStatus : false;
		}

		/// <summary>
		/// Sets the popup's requirement line and returns whether the relationship allows the
		/// action. "Requires" cases need peace or a pact; "StoppedBy" cases are blocked when the
		/// pact exists or, for AssinateLeader, allowed only while at war.
		/// </summary>
		private static bool SetPactStatus(InfluenceEvent negotiation, InfluencePopup popup)
		{
			switch (negotiation.action)
			{
				case InfluenceAction.Embassy:
				case InfluenceAction.Lobbying:
					popup.Requires = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Peace);
					popup.RequiresHeading = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Requires);
					return !negotiation.user.Diplomacy.IsAtWar(negotiation.target);
				case InfluenceAction.AquireStarmap:
					popup.Requires = Pacts[(int)PactTypes.CombinedForces].Name;
					popup.RequiresHeading = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Requires);
					return negotiation.user.Diplomacy.HasPactWith(negotiation.target, PactTypes.CombinedForces);
				case InfluenceAction.ScienceInformation:
				case InfluenceAction.AquireScience:
					popup.Requires = Pacts[(int)PactTypes.Trade].Name;
					popup.RequiresHeading = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Requires);
					return negotiation.user.Diplomacy.HasPactWith(negotiation.target, PactTypes.Trade);
				case InfluenceAction.AquireSystem:
					popup.Requires = Pacts[(int)PactTypes.Alliance].Name;
					popup.RequiresHeading = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Requires);
					return negotiation.user.Diplomacy.HasPactWith(negotiation.target, PactTypes.Alliance);
				case InfluenceAction.Sabotage:
					popup.Requires = Pacts[(int)PactTypes.Trade].Name;
					popup.RequiresHeading = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.StoppedBy);
					return !negotiation.user.Diplomacy.HasPactWith(negotiation.target, PactTypes.Trade);
				case InfluenceAction.SpyOnFleet:
				case InfluenceAction.SabotageFleet:
					popup.Requires = Pacts[(int)PactTypes.CombinedForces].Name;
					popup.RequiresHeading = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.StoppedBy);
					return !negotiation.user.Diplomacy.HasPactWith(negotiation.target, PactTypes.CombinedForces);
				case InfluenceAction.AssinateLeader:
					popup.RequiresHeading = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.StoppedBy);
					popup.Requires = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Peace);
					return negotiation.user.Diplomacy.IsAtWar(negotiation.target);
				default:
					throw new Exception();
			}
		}

		/// <summary>
		/// Writes both costs and returns whether the user's mineral stock and influence with the
		/// target cover them. Fixed-price actions take the table values; AquireScience and
		/// AquireSystem scale with the chosen object and yield -1 when none is chosen.
		/// </summary>
		private static bool GetNegotiationCost(InfluenceEvent negotiation, out int mineralCost, out int influenceCost)
		{
			switch (negotiation.action)
			{
				case InfluenceAction.Embassy:
				case InfluenceAction.Lobbying:
				case InfluenceAction.AquireStarmap:
				case InfluenceAction.ScienceInformation:
				case InfluenceAction.Sabotage:
				case InfluenceAction.SpyOnFleet:
				case InfluenceAction.SabotageFleet:
				case InfluenceAction.AssinateLeader:
					mineralCost = (int)Actions[(int)negotiation.action].MineralCost;
					influenceCost = (int)Actions[(int)negotiation.action].InfluenceCost;
					break;
				case InfluenceAction.AquireScience:
					if (negotiation.negotiationObjectTop != null)
					{
						mineralCost = (int)(((IScience)negotiation.negotiationObjectTop).NextLevelCosts() * Actions[(int)negotiation.action].MineralCost);
						// Example: NextLevelCosts 400 and a factor of 1.5 give 600 minerals; the
						// square root truncates to 24, and with a table influence cost of 50 the
						// influence cost is 24.
						influenceCost = Math.Min((int)Math.Sqrt(mineralCost), (int)Actions[(int)negotiation.action].InfluenceCost);
					}
					else
					{
						mineralCost = -1;
						influenceCost = -1;
					}
					break;
				case InfluenceAction.AquireSystem:
					if (negotiation.negotiationObjectTop != null)
					{
						PlanetarySystem system = negotiation.negotiationObjectTop as PlanetarySystem;
						// Example: 10 farms, 5 mines, 2 yards, 3 ports and 80 population sum to
						// 100; a factor of 2 gives 200 minerals, while influence stays at the flat
						// table value.
						mineralCost = (int)((system.Farms + system.Mines + system.SpaceYards + system.TradePorts + system.TotalPopulation)
							* Actions[(int)negotiation.action].MineralCost);
						influenceCost = (int)(Actions[(int)negotiation.action].InfluenceCost);
					}
					else
					{
						mineralCost = -1;
						influenceCost = -1;
					}
					break;
				default:
					throw new Exception("ERROR");
			}

			if (mineralCost <= negotiation.user.MineralStock && influenceCost <= negotiation.user.Diplomacy.Influence(negotiation.target))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Matches on the shared Data reference rather than on level, and throws if the opponent
		/// has no science with the same Data.
		/// </summary>
		private static IScience FindEquivilantScience(Player opponent, IScience science)
		{
			foreach (IScience opponentScience in opponent.AllSciences.Values)
			{
				if (opponentScience.Data == science.Data)
				{
					return opponentScience;
				}
			}
			throw new Exception("Must find Science");
		}

		/// <summary>
		/// A system counts as takeable only if it is not a Capital and at least one system owned by
		/// the taker lies within a 1500 radius of it.
		/// </summary>
		private static bool IsSystemTakeable(PlanetarySystem system, Player taker)
		{
			if (system.SystemType == SystemTypes.Capital
				&& !system.SystemType.Equals(SystemTypes.SecondCapital))
			{
				return false;
			}

			List<PlanetarySystem> nearbySystems = modInitiate.QuadTree.GetItemsInRange<PlanetarySystem>(new LostEmpire.NewStarmapStuff.CollisionDetection.BoundingSphere(system.Position, 1500));
			foreach (PlanetarySystem nearbySystem in nearbySystems)
			{
				if (nearbySystem.Owner == taker)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Ignores whether the cost is affordable; the caller relies on the popup having disabled
		/// Buy. With no object chosen the -1 costs would add to the stocks.
		/// </summary>
		public static void SubtractInfluenceActionCost(InfluenceEvent negotiation)
		{
			int mineralCost;
			int influenceCost;

			GetNegotiationCost(negotiation, out mineralCost, out influenceCost);

			switch (negotiation.action)
			{
				case InfluenceAction.Embassy:
				case InfluenceAction.Lobbying:
				case InfluenceAction.AquireStarmap:
				case InfluenceAction.ScienceInformation:
				case InfluenceAction.Sabotage:
				case InfluenceAction.SpyOnFleet:
				case InfluenceAction.SabotageFleet:
				case InfluenceAction.AssinateLeader:
					{
						negotiation.user.MineralStock -= mineralCost;
						negotiation.user.Diplomacy.AddToInfluence(negotiation.target, -influenceCost);
						break;
					}
				case InfluenceAction.AquireScience:
					{
						negotiation.user.MineralStock -= mineralCost;

						negotiation.user.Diplomacy.AddToInfluence(negotiation.target, -influenceCost);
						break;
					}
				case InfluenceAction.AquireSystem:
					{
						negotiation.user.MineralStock -= mineralCost;
						// For AquireSystem the target is paid a share of the price, truncated: 200
						// minerals give the target 133.
						negotiation.target.MineralStock += (int)(mineralCost * 0.66666f);

						negotiation.user.Diplomacy.AddToInfluence(negotiation.target, -influenceCost);
						break;
					}
				default:
					throw new Exception("ERROR");
			}
		}

		/// <summary>
		/// Applies the effect of one negotiation; data is the top drop-down choice and data2 the
		/// bottom one, as stored on the event.
		/// </summary>
		public static void CommitInfluenceAction(InfluenceEvent infEvent, object data, object data2, Player user, Player target)
		{
			switch (infEvent.action)
			{
				case InfluenceAction.Embassy:
					{
						user.Diplomacy.SetEmbasy(target, true);
						break;
					}
				case InfluenceAction.Lobbying:
					{
						// The good event is recorded in the target's history entry for the user.
						target.Diplomacy.DiplomaticHistory[user].AddGoodEvent(HistoryEvent.Lobbyied, 20);
						break;
					}
				case InfluenceAction.ScienceInformation:
					{
						// Marks the chosen science area as known, which removes it from later
						// ScienceInformation lists and unlocks it for AquireScience.
						user.Diplomacy.ScienceInformation[target][(int)data] = true;
						break;
					}
				case InfluenceAction.AquireScience:
					{
						// Looks up the user's own science with the same Data as the target's
						// chosen science and raises it by one level.
						IScience data2Science = data as IScience;
						IScience targetScience = null;
						foreach (IScience userScience in user.AllSciences.Values)
						{
							if (userScience.Data == data2Science.Data)
							{
								targetScience = userScience;
								break;
							}
						}
						targetScience.IncreaseLevel();
						break;
					}
				case InfluenceAction.AquireStarmap:
					{
						// Copies the target's scan knowledge: each star the target has scanned
						// becomes scanned for the user too.
						foreach (PlanetarySystem system in modInitiate.Stars)
						{
							if (system.Scanned[target.Index])
							{
								system.Scanned[user.Index] = true;
							}
						}
						break;
					}
				case InfluenceAction.AquireSystem:
					{
						PlanetarySystem systemData = data as PlanetarySystem;

						int mineralCost;
						int influenceCost;

						// The price is recomputed only to report the target's share in the news,
						// so it matches the charge only if the system has not changed since.
						GetNegotiationCost(infEvent, out mineralCost, out influenceCost);


						// The news must go out before the owner changes, since it is addressed to
						// the previous owner through OwnerID.
						modNews.AddNews(systemData.OwnerID, NewsType.SystemLost,
							new NewsVariable(NewsData.SystemName, systemData.Name), new NewsVariable(NewsData.PlayerName, user.Name),
							new NewsVariable(NewsData.Minerals, ((int)(mineralCost * 0.66666f)).ToString()));

						systemData.OwnerID = user.Index;
						break;
					}
				case InfluenceAction.Sabotage:
					{
						PlanetarySystem system = data as PlanetarySystem;
						SabotageTarget targetValue = (SabotageTarget)data2;

						switch (targetValue)
						{
							case SabotageTarget.Farms:
								if (system.Farms > 10)
								{
									// Only sites above 10 are hit; the new count is drawn from one
									// fifth up to below one half, so 40 farms become 8 to 19.
									system.Farms = modInitiate.Random.Next(system.Farms / 5, system.Farms / 2);
								}
								break;
							case SabotageTarget.Mines:
								if (system.Mines > 10)
								{
									system.Mines = modInitiate.Random.Next(system.Mines / 5, system.Mines / 2);
								}
								break;
							case SabotageTarget.SpaceYards:
								if (system.SpaceYards > 10)
								{
									system.SpaceYards = modInitiate.Random.Next(system.SpaceYards / 5, system.SpaceYards / 2);
								}
								break;
							case SabotageTarget.TradePorts:
								if (system.TradePorts > 10)
								{
									system.TradePorts = modInitiate.Random.Next(system.TradePorts / 5, system.TradePorts / 2);
								}
								break;
							case SabotageTarget.Biospheres:
								if (system.Biospheres > 10)
								{
									system.Biospheres = modInitiate.Random.Next(system.Biospheres / 5, system.Biospheres / 2);
								}
								break;
						}

						modNews.AddNews(system.OwnerID, NewsType.SystemSabotage, system.X, system.Y,
							new NewsVariable(NewsData.SystemName, system.Name));
						break;
					}
				case InfluenceAction.SpyOnFleet:
					{
						Fleet targetFleet = data as Fleet;
						user.Diplomacy.SpyOnFleet(targetFleet);
						break;
					}
				case InfluenceAction.SabotageFleet:
					{
						Fleet targetFleet = data as Fleet;

						List<Ship> shipDestroyed = new List<Ship>();
						int count = 0;
						// Each pass gives every ship a one-in-ten chance of being marked,
						// repeating until at least three are marked or the fleet is empty; a pass
						// can mark more than three.
						while (count < 3 && !targetFleet.IsEmpty)
						{
							foreach (Ship ship in targetFleet)
							{
								if (modInitiate.Random.Next(0, 10) == 0)
								{
									shipDestroyed.Add(ship);
									count++;
								}
							}
						}
						foreach (Ship ship in shipDestroyed)
						{
							targetFleet.RemoveShip(ship);
						}

						// A fleet that loses all its ships is removed entirely, but the news still
						// reports its name.
						if (targetFleet.IsEmpty)
						{
							Fleet.KillFleet(targetFleet);
						}

						modNews.AddNews(target.Index, NewsType.FleetSabotage,
							new NewsVariable(NewsData.FleetName, targetFleet.Name), new NewsVariable(NewsData.ShipsDestroyed, count.ToString()));
						break;
					}
				case InfluenceAction.AssinateLeader:
					{
						// The break ends the loop after the first leader, so only one leader is
						// reported and killed per assassination.
						foreach (Leader leader in target.Leaders.Values)
						{
							modNews.AddNews(leader.OwnerID, NewsType.LeaderAssasignated,
								new NewsVariable(NewsData.LeaderName, leader.Name), 
								new NewsVariable(NewsData.LeaderJob, Leader.ConfigLeaders.Positions[leader.Position].Name));
							leader.Kill();
							break;
						}
					}
					break;
				default:
					throw new Exception("Error in action");
			}

		}

		/// <summary>
		/// Every ordered pair of distinct active players is visited, so each side's negotiations
		/// with the other are committed separately.
		/// </summary>
		public static void CalculateDiplomaticActions()
		{
			foreach (Player user in modInitiate.ActivePlayers.Values)
			{
				foreach (Player target in modInitiate.ActivePlayers.Values)
				{
					if (user != target)
					{
						foreach (var item in user.Diplomacy.DiplomaticNegotiations[target].Values)
						{
							InfluenceActions.CommitInfluenceAction(item, item.negotiationObjectTop, item.negotiationObjectBottom, item.user, item.target);
						}
					}
				}

				// Clearing happens after all targets of this user are processed, so no negotiation
				// is committed twice on a later turn.
				user.Diplomacy.ClearNegotiationMessage();
			}
		}

		/// <summary>
		/// Must run before any other method here, since all of them read Actions or Pacts. Rows are
		/// looked up by enum member names, so each needs a matching row in the sheet.
		/// </summary>
		public static void LoadDipInfo(Sheet sheet)
		{
			SheetSection section = sheet.Sections["Treaties"];

			for (int t = 0; t < Actions.Length; t++)
			{
				// Costs are parsed with float.Parse, which throws on text it cannot read and
				// follows the current culture's number format.
				Actions[t] = new DipActionInfo(section["Name", ((InfluenceAction)t).ToString()], section["Description", ((InfluenceAction)t).ToString()],
					float.Parse(section["Influence Cost", ((InfluenceAction)t).ToString()]), float.Parse(section["Mineral Cost", ((InfluenceAction)t).ToString()]));
			}

			section = sheet.Sections["Pacts"];

			for (int t = 0; t < Pacts.Length; t++)
			{
				// The third column fills SName, read from the "NameSpecific" column.
				Pacts[t] = new DipPactInfo(section["Name", ((PactTypes)t).ToString()], section["NameSpecific", ((PactTypes)t).ToString()], section["Description", ((PactTypes)t).ToString()]);
			}
		}
	}

	/// <summary>
	/// Holds one action's display texts and cost factors; for AquireScience and AquireSystem
	/// MineralCost is a multiplier, not a flat price.
	/// </summary>
	internal class DipActionInfo
	{
		public readonly string Name;
		public readonly string Description;
		public readonly float InfluenceCost;
		public readonly float MineralCost;

		public DipActionInfo(string name, string description, float influenceCost, float mineralCost)
		{
			this.Name = name;
			this.Description = description;
			this.InfluenceCost = influenceCost;
			this.MineralCost = mineralCost;
		}
	}

	/// <summary>
	/// Holds a pact's display texts; SetPactStatus shows Name as the requirement for pact-gated
	/// actions.
	/// </summary>
	internal class DipPactInfo
	{
		public readonly string Name;
		public readonly string SName;
		public readonly string Description;

		public DipPactInfo(string name, string sName, string description)
		{
			this.Name = name;
			this.SName = sName;
			this.Description = description;
		}
	}
}
