using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff;
using LostEmpire.AI.Goals;
using LostEmpire.AI.Strategies;
using LostEmpire.AI.StateMachine;

namespace LostEmpire.AI
{
    /// <summary>
    /// What the AI reads off the map for one player: its nearest planets, the enemy's, the systems
    /// it has not scanned yet, its idle fleets, and the goals its strategic state asks for.
    /// </summary>
    static class AnalysisAI
    {
        /// <summary>
        /// The owned system (colonized or fuel station) nearest to the position, or null when the
        /// player owns none.
        /// </summary>
        public static PlanetarySystem FindMyClosestOwnedPlanet(Player player, Vector3 position)
        {
            return Closest(player.OwnedSystems.Values, position);
        }

        /// <summary>
        /// The colonized system nearest to the unit, or null when the player has no colony left.
        /// </summary>
        public static PlanetarySystem FindMyClosestColonizedPlanet(Player player, IBaseUnit unit)
        {
            return Closest(player.ColonizedSystems.Values, unit.Position);
        }

        /// <summary>
        /// The nearest system the fleet's owner has scanned and whose owner it is at war with, or
        /// null when there is none.
        /// </summary>
        public static IBaseUnit FindClosestEnemyPlanet(Fleet fleet)
        {
            List<PlanetarySystem> enemyPlanets = new List<PlanetarySystem>();
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                Player owner = system.Owner;
                if (owner != null && owner != fleet.Owner && system.Scanned[fleet.Owner.Index] && fleet.Owner.IsAtWar(owner))
                {
                    enemyPlanets.Add(system);
                }
            }
            return Closest(enemyPlanets, fleet.Position);
        }

        /// <summary>
        /// The systems the player has not scanned yet, nearest to the fleet first.
        /// </summary>
        public static List<PlanetarySystem> GetUnscannedPlanets(Player player, Fleet fleet)
        {
            List<PlanetarySystem> unscanned = new List<PlanetarySystem>();
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                if (!system.Scanned[player.Index])
                    unscanned.Add(system);
            }
            Vector3 from = fleet.Position;
            unscanned.Sort(delegate(PlanetarySystem a, PlanetarySystem b)
            {
                return (a.Position - from).LengthSq().CompareTo((b.Position - from).LengthSq());
            });
            return unscanned;
        }

        /// <summary>
        /// The player's fleets that have ships and no AI command.
        /// </summary>
        public static List<IBaseUnit> GetIdleFleet(Player player)
        {
            List<IBaseUnit> idle = new List<IBaseUnit>();
            foreach (Fleet fleet in player.OwnedFleets.Values)
            {
                if (fleet.Index != -1 && fleet.ShipCount > 0 && fleet.AICommand == null)
                    idle.Add(fleet);
            }
            return idle;
        }

        /// <summary>
        /// Turns the priorities of the player's strategic state into goals, keyed by priority:
        /// colonize the best free systems it can live on, explore while systems are unscanned,
        /// defend and patrol the empire, intercept enemy fleets inside it, attack and rearm while
        /// at war, collect troops for the invasion fleets.
        /// </summary>
        public static BinaryHeap GetPrioritizedGoals(Player player)
        {
            BinaryHeap goals = new BinaryHeap();
            if (player.Capital == null)
                return goals;
            IState state = player.StrategicSM.CurrentState;
            BinaryHeap priorities = state.GetPriorityHeap();
            bool atWar = DiplomacyAI.GetWars(player).Count > 0;

            while (priorities.Count > 0)
            {
                Priority priority = (Priority)priorities.Remove();
                float value = priority.PriorityVal;
                switch (priority.Name)
                {
                    case Priority.PriorityNames.COLONIZATION:
                        AddColonizationGoals(player, state, value, goals);
                        break;
                    case Priority.PriorityNames.EXPLORATION:
                        if (CountUnscanned(player) > 0)
                        {
                            for (int i = 0; i < Math.Max(1, state.MaxScoutShips); i++)
                                goals.Insert(value, new Goal(null, value, TacticalAI.Commands.Explore));
                        }
                        break;
                    case Priority.PriorityNames.DEFENCE:
                        goals.Insert(value, new Goal(player.Capital, value, TacticalAI.Commands.Defend));
                        if (atWar)
                            goals.Insert(value, new Goal(player.Capital, value, TacticalAI.Commands.RearmForDefence));
                        break;
                    case Priority.PriorityNames.PATROL:
                        goals.Insert(value, new Goal(player.Capital, value, TacticalAI.Commands.PatrolEmpire));
                        break;
                    case Priority.PriorityNames.INTERCEPT:
                        foreach (Fleet intruder in FindIntruders(player))
                            goals.Insert(value, new Goal(intruder, value, TacticalAI.Commands.Intercept));
                        break;
                    case Priority.PriorityNames.ATTACK:
                        if (atWar)
                        {
                            goals.Insert(value, new Goal(null, value, TacticalAI.Commands.Attack));
                            goals.Insert(value, new Goal(player.Capital, value, TacticalAI.Commands.RearmForWar));
                        }
                        break;
                    case Priority.PriorityNames.TRANSPORT:
                        goals.Insert(value, new Goal(player.Capital, value, TacticalAI.Commands.CollectTroops));
                        break;
                    default:
                        // Repair, production and economy are not fleet goals: the turn's
                        // production follows from the goals no fleet could take, the economy from
                        // the strategy.
                        break;
                }
            }
            return goals;
        }

        private static void AddColonizationGoals(Player player, IState state, float value, BinaryHeap goals)
        {
            // A target is worth its population room over its distance from home; the best go
            // first, as many as the state wants planets more than the player has.
            List<KeyValuePair<float, PlanetarySystem>> candidates = new List<KeyValuePair<float, PlanetarySystem>>();
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                if (system.Owner != null || !system.Scanned[player.Index] || !system.Inhabitable(player) || IsTargeted(player, system))
                    continue;
                float distance = Math.Max(1f, (system.Position - player.Capital.Position).Length());
                float worth = system.PlanetSize[system.MainPlanet] * (system.AgricultureArea + system.MineralDensity + 1) / distance;
                candidates.Add(new KeyValuePair<float, PlanetarySystem>(worth, system));
            }
            candidates.Sort(delegate(KeyValuePair<float, PlanetarySystem> a, KeyValuePair<float, PlanetarySystem> b) { return b.Key.CompareTo(a.Key); });
            int wanted = Math.Min(candidates.Count, Math.Max(1, state.MaxColonyShips));
            for (int i = 0; i < wanted; i++)
            {
                // Better targets rank a little higher within the same priority.
                float priority = value + (float)(wanted - i) / (wanted + 1);
                goals.Insert(priority, new Goal(candidates[i].Value, priority, TacticalAI.Commands.Colonize));
            }
        }

        private static bool IsTargeted(Player player, PlanetarySystem system)
        {
            foreach (Fleet fleet in player.OwnedFleets.Values)
            {
                if (fleet.AICommand != null && fleet.AICommand.Type == TacticalAI.Commands.Colonize && fleet.AICommand.Goal != null && fleet.AICommand.Goal.Target == system)
                    return true;
            }
            return false;
        }

        private static int CountUnscanned(Player player)
        {
            int count = 0;
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                if (!system.Scanned[player.Index])
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Fleets the player has scanned near its colonies whose owners it is at war with.
        /// </summary>
        private static List<Fleet> FindIntruders(Player player)
        {
            List<Fleet> intruders = new List<Fleet>();
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                if (fleet.Owner == null || fleet.Owner == player || fleet.ShipCount == 0 || !fleet.Scanned[player.Index] || !player.IsAtWar(fleet.Owner))
                    continue;
                PlanetarySystem near = FindMyClosestColonizedPlanet(player, fleet);
                if (near != null && (near.Position - fleet.Position).Length() < Math.Max(near.DSScannerRange, modInitiate.FleetOrbitRange * 4))
                    intruders.Add(fleet);
            }
            return intruders;
        }

        private static PlanetarySystem Closest(IEnumerable<PlanetarySystem> systems, Vector3 position)
        {
            PlanetarySystem closest = null;
            float best = float.MaxValue;
            foreach (PlanetarySystem system in systems)
            {
                float distance = (system.Position - position).LengthSq();
                if (distance < best)
                {
                    best = distance;
                    closest = system;
                }
            }
            return closest;
        }
    }
}
