/*
 * Static queries over the star map and the players' fleets for a computer player, plus the step
 * that turns its strategic state's priorities into goals. All distances go through Distance, which
 * ignores height, and every "nearest" lookup goes through Closest. GetPrioritizedGoals empties the
 * priority heap of the player's current strategic state. For each priority it adds zero or more
 * Goal objects to a fresh BinaryHeap keyed by that priority's value. The map is read from
 * modInitiate.Stars and modInitiate.ActivePlayers on every call, so results reflect the state at
 * call time.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using LostEmpire.AI.Goals;
using LostEmpire.AI.Strategies;
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff;

namespace LostEmpire.AI
{
    /// <summary>
    /// The computer player's look at the map: nearest own and enemy systems, what is still
    /// unexplored, which fleets are idle, and the goals its strategic state asks for this turn.
    /// </summary>
    static class AnalysisAI
    {
        /// <summary>
        /// Distance within which a scanned enemy fleet threatens an own system.
        /// </summary>
        public const float ThreatDistance = 500f;

        /// <summary>
        /// Distance in the horizontal plane: Y is zeroed before taking the length, so (0,5,0) to
        /// (3,0,4) gives 5, not about 7.07.
        /// </summary>
        private static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            d.Y = 0;
            return d.Length();
        }

        private static PlanetarySystem Closest(IEnumerable<PlanetarySystem> systems, Vector3 point)
        {
            // Starting from null with best at float.MaxValue, an empty sequence yields null.
            // Because the test is strict, ties keep the system seen first.
            PlanetarySystem closest = null;
            float best = float.MaxValue;
            foreach (PlanetarySystem system in systems)
            {
                float distance = Distance(system.Position, point);
                if (distance < best)
                {
                    best = distance;
                    closest = system;
                }
            }
            return closest;
        }

        /// <summary>
        /// The player's system (colonized or not) nearest the point; null when it owns none.
        /// </summary>
        public static PlanetarySystem FindMyClosestOwnedPlanet(Player player, Vector3 point)
        {
            return Closest(player.OwnedSystems.Values, point);
        }

        /// <summary>
        /// The player's colonized system nearest the unit; null when it has none.
        /// </summary>
        public static PlanetarySystem FindMyClosestColonizedPlanet(Player player, IBaseUnit unit)
        {
            return Closest(player.ColonizedSystems.Values, unit.Position);
        }

        /// <summary>
        /// The scanned colonized system nearest the fleet whose owner its owner is at war with;
        /// null when there is none.
        /// </summary>
        public static PlanetarySystem FindClosestEnemyPlanet(Fleet fleet)
        {
            Player owner = fleet.Owner;
            List<PlanetarySystem> enemySystems = new List<PlanetarySystem>();
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                // Stars may hold null slots, hence the check. A system counts as an enemy only if
                // this fleet's owner has scanned it (Scanned indexed by owner.Index) and is at war
                // with its owner.
                if (system != null && system.IsColonized && system.Owner != null && system.Owner != owner
                    && system.Scanned[owner.Index] && owner.IsAtWar(system.Owner))
                    enemySystems.Add(system);
            }
            return Closest(enemySystems, fleet.Position);
        }

        /// <summary>
        /// Systems the player has not scanned yet, nearest the fleet first.
        /// </summary>
        public static List<PlanetarySystem> GetUnscannedPlanets(Player player, Fleet fleet)
        {
            List<PlanetarySystem> unscanned = new List<PlanetarySystem>();
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                if (system != null && !system.Scanned[player.Index])
                    unscanned.Add(system);
            }
            // Sort origin: the fleet if given, else the capital, else the world origin.
            // GetPrioritizedGoals passes null, so exploration targets are ranked from the capital.
            Vector3 from = fleet != null ? fleet.Position : (player.Capital != null ? player.Capital.Position : new Vector3());
            // Ascending distance, so index 0 is the nearest unscanned system.
            unscanned.Sort((a, b) => Distance(a.Position, from).CompareTo(Distance(b.Position, from)));
            return unscanned;
        }

        /// <summary>
        /// The player's fleets with ships and no AI command.
        /// </summary>
        public static List<IBaseUnit> GetIdleFleet(Player player)
        {
            List<IBaseUnit> idle = new List<IBaseUnit>();
            foreach (Fleet fleet in player.OwnedFleets.Values)
            {
                // Fleets that still have ships and carry no AI command count as idle. An empty
                // fleet is never offered for new work.
                if (!fleet.IsEmpty && fleet.AICommand == null)
                    idle.Add(fleet);
            }
            return idle;
        }

        /// <summary>
        /// Turns the strategic state's priorities into goals, keyed by priority: colonize the best
        /// free habitable systems, explore the nearest unscanned ones, defend threatened colonies,
        /// patrol the empire, attack and intercept enemies when at war, and rearm.
        /// </summary>
        public static BinaryHeap GetPrioritizedGoals(Player player)
        {
            BinaryHeap goals = new BinaryHeap();
            BinaryHeap priorities = player.StrategicSM.CurrentState.GetPriorityHeap();
            // True if the player is at war with any other active player. It is computed once and
            // used by the ATTACK and PRODUCE cases.
            bool atWar = false;
            foreach (Player other in modInitiate.ActivePlayers.Values)
            {
                if (other != player && player.IsAtWar(other))
                    atWar = true;
            }
            // Reference point for colony ranking and intercept range; without a capital it falls
            // back to the origin.
            Vector3 home = player.Capital != null ? player.Capital.Position : new Vector3();

            // Each Remove takes one priority until the state's heap is empty, so that heap is
            // consumed by this call.
            while (priorities.Count > 0)
            {
                Priority priority = (Priority)priorities.Remove();
                float value = priority.PriorityVal;
                switch (priority.Name)
                {
                    case Priority.PriorityNames.COLONIZATION:
                        AddColonizeGoals(player, goals, value, home);
                        break;
                    case Priority.PriorityNames.EXPLORATION:
                        List<PlanetarySystem> unscanned = GetUnscannedPlanets(player, null);
                        // At most MaxScoutShips goals, nearest first. The heap key drops 0.01 per
                        // rank while the Goal keeps the full value: with value 5 the three nearest
                        // get keys 5, 4.99 and 4.98.
                        for (int i = 0; i < unscanned.Count && i < player.StrategicSM.CurrentState.MaxScoutShips; i++)
                            goals.Insert(value - i * 0.01f, new Goal(unscanned[i], value, TacticalAI.Commands.Explore));
                        break;
                    case Priority.PriorityNames.DEFENCE:
                        foreach (PlanetarySystem system in player.ColonizedSystems.Values)
                        {
                            // One Defend goal per colonized system that has a scanned hostile
                            // fleet within ThreatDistance.
                            if (IsThreatened(player, system))
                                goals.Insert(value, new Goal(system, value, TacticalAI.Commands.Defend));
                        }
                        break;
                    case Priority.PriorityNames.PATROL:
                        if (player.Capital != null)
                            goals.Insert(value, new Goal(player.Capital, value, TacticalAI.Commands.PatrolEmpire));
                        break;
                    case Priority.PriorityNames.ATTACK:
                        if (atWar)
                            goals.Insert(value, new Goal(null, value, TacticalAI.Commands.Attack));
                        break;
                    case Priority.PriorityNames.INTERCEPT:
                        foreach (Player other in modInitiate.ActivePlayers.Values)
                        {
                            if (other == player || !player.IsAtWar(other))
                                continue;
                            foreach (Fleet fleet in other.OwnedFleets.Values)
                            {
                                // Only scanned fleets of players at war, measured from home (the
                                // capital) rather than from each colony; every such fleet becomes
                                // its own Intercept goal.
                                if (fleet.Scanned[player.Index] && Distance(fleet.Position, home) < ThreatDistance)
                                    goals.Insert(value, new Goal(fleet, value, TacticalAI.Commands.Intercept));
                            }
                        }
                        break;
                    case Priority.PriorityNames.PRODUCE:
                        // Always exactly one rearm goal; the command depends on whether any war is
                        // going on.
                        goals.Insert(value, new Goal(null, value, atWar ? TacticalAI.Commands.RearmForWar : TacticalAI.Commands.RearmForDefence));
                        break;
                    default:
                        break;
                }
            }
            return goals;
        }

        private static void AddColonizeGoals(Player player, BinaryHeap goals, float value, Vector3 home)
        {
            List<PlanetarySystem> candidates = new List<PlanetarySystem>();
            foreach (PlanetarySystem system in modInitiate.Stars)
            {
                // Candidates are scanned, uncolonized systems the player can inhabit, not owned by
                // someone else, and with influence at least the state's PlanetThreshold.
                if (system != null && !system.IsColonized && system.Scanned[player.Index] && system.Inhabitable(player)
                    && (system.Owner == null || system.Owner == player) && system.Influence >= player.StrategicSM.CurrentState.PlanetThreshold)
                    candidates.Add(system);
            }
            // Richer systems near home first.
            candidates.Sort((a, b) => (b.Influence / (1 + Distance(b.Position, home))).CompareTo(a.Influence / (1 + Distance(a.Position, home))));
            // The order above scores influence / (1 + distance from home): influence 10 at
            // distance 4 scores 2, influence 6 at distance 1 scores 3, so the nearer, poorer
            // system ranks first. At most MaxColonyShips goals are made, keyed down 0.01 per rank
            // like exploration.
            int count = Math.Min(candidates.Count, player.StrategicSM.CurrentState.MaxColonyShips);
            for (int i = 0; i < count; i++)
                goals.Insert(value - i * 0.01f, new Goal(candidates[i], value, TacticalAI.Commands.Colonize));
        }

        private static bool IsThreatened(Player player, PlanetarySystem system)
        {
            // Returns true at the first scanned fleet of a player at war that lies within
            // ThreatDistance (500) of the system; false when there is none.
            foreach (Player other in modInitiate.ActivePlayers.Values)
            {
                if (other == player || !player.IsAtWar(other))
                    continue;
                foreach (Fleet fleet in other.OwnedFleets.Values)
                {
                    if (fleet.Scanned[player.Index] && Distance(fleet.Position, system.Position) < ThreatDistance)
                        return true;
                }
            }
            return false;
        }
    }
}
