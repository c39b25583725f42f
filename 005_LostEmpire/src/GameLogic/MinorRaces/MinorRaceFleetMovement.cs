/*
 * Moves a minor race's fleets. TurnUpdate gives idle, non-empty fleets a chance to get a random
 * Explore route to another of the owner's colonized systems. SendAttackFleet is called separately:
 * it sends one fleet on OrbitalBombardment toward a colonized system of a given player, chosen by
 * FindRandomNearbySystem. A fleet that is already bombarding is never picked again for an attack.
 */
using System;
using System.Collections.Generic;
using PolluxNet;
using Microsoft.DirectX;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using PolluxNet.CommandLevel.Command;

namespace LostEmpire.GameLogic.MinorRaces
{
    class MinorRaceFleetMovement
    {
        /// <summary>
        /// Player whose fleets are moved and whose colonized systems serve as patrol destinations
        /// and as centres for the attack search.
        /// </summary>
        private Player owner;

        public MinorRaceFleetMovement(Player owner)
        {
            this.owner = owner;
        }

        public void TurnUpdate()
        {
            PatrolSystems();
        }

        #region movement

        /// <summary>
        /// Move all ships to other systems
        /// </summary>
        private void PatrolSystems()
        {
            // Each fleet is handled on its own. Only fleets left with no waypoints can be moved,
            // and then only when the random draw returns 0.
            foreach (Fleet fleet in owner.OwnedFleets.Values)
            {
                //clear invalid waypoints         
                if (fleet.WayPoints.Count > 0)
                {
                    // Only the first waypoint is tested. If it cannot be reached, the whole route
                    // is dropped, so the fleet can get a new random destination in the same pass.
                    if (!fleet.WayPoints.First.Value.CanReachDestination)
                    {
                        fleet.WayPoints.Clear();
                    }
                }
                //randomly move non-empty fleets without waypoints
                if (fleet.WayPoints.Count == 0 && modInitiate.Random.Next(0, 3) == 0 && !fleet.IsEmpty)
                {
                    //get random system
                    int systemCount = modInitiate.Random.Next(0, owner.ColonizedSystems.Count);
                    //iterate to random system
                    foreach (PlanetarySystem k in owner.ColonizedSystems.Values)
                    {
                        // systemCount counts down once per system visited, so the system reached
                        // when it hits zero is the random pick. For example, with three systems
                        // and a draw of 1, the second system is chosen. If the pick is the fleet's
                        // current system, the count goes negative and never matches again, so the
                        // fleet stays this turn.
                        if (systemCount == 0 && k != fleet.AtPlanetarySystem)
                        {
                            //set waypoint                            
                            Vector3 runVector = new Vector3((float)modInitiate.Random.NextDouble(), 0, (float)modInitiate.Random.NextDouble());
                            // The random X/Z direction is normalized and scaled to 40, so the
                            // waypoint lies 40 units from the system centre instead of on it.
                            runVector.Normalize();
                            runVector *= 40;
                            fleet.Order = FleetOrders.Explore;
                            fleet.SetWayPoint(k.Position + runVector,true,true);
                            //stop iterating
                            break;
                        }
                        // Runs only when no match was found, so the countdown advances to the next
                        // system.
                        systemCount--;
                    }
                }
            }
        }

        /// <summary>
        /// Sends minor race attack fleet to attack a random system
        /// </summary>
        /// <param name="player">player</param>
        /// <returns>true on success</returns>
        public bool SendAttackFleet(Player player)
        {
            // Returns after the first fleet that finds a target, so at most one fleet is sent per
            // call.
            foreach (Fleet fleet in owner.OwnedFleets.Values)
            {
                if (fleet.Order != FleetOrders.OrbitalBombardment)
                {
                    PlanetarySystem attackSystem = FindRandomNearbySystem(player, fleet);

                    if (attackSystem != null)
                    {
                        //start battle
                        fleet.SetWayPoint(attackSystem.Position, false, true);
                        // Setting this order keeps the fleet out of later SendAttackFleet calls.
                        fleet.Order = FleetOrders.OrbitalBombardment;
                        return true;
                    }                    
                }
            }
            // Reached when every fleet is already bombarding or when no fleet found a valid
            // target.
            return false;
        }

        /// <summary>
        /// Find random nearby system of minor race in way of fleet
        /// </summary>
        /// <param name="player">player</param>
        /// <param name="fleet">fleet</param>
        /// <returns>system</returns>
        private PlanetarySystem FindRandomNearbySystem(Player player, Fleet fleet)
        {
            //find systems in range
            List<PlanetarySystem> attackableSystems = new List<PlanetarySystem>();
            // The search runs within 700 units of each of the fleet owner's colonized systems, not
            // around the fleet. A target near several owned systems is added once for each of
            // them, which raises its chance in the final random pick.
            foreach (PlanetarySystem system in fleet.Owner.ColonizedSystems.Values)
            {
                List<PlanetarySystem> systemsInRange = modInitiate.QuadTree.GetItemsInRange<PlanetarySystem>(new BoundingSphere(system.Position, 700));
                foreach (PlanetarySystem system2 in systemsInRange)
                {
                    // A candidate must belong to the given player, must not be that player's
                    // capital, must be colonized, and the line from the fleet's position to it
                    // must pass IsLineInTerritory.
                    if (system2.Owner == player && system2 != player.Capital && system2.IsColonized && fleet.IsLineInTerritory(fleet.Position, system2.Position))
                    {
                        attackableSystems.Add(system2);
                    }
                }
            }

            //return null if no systems found
            if (attackableSystems.Count == 0)
            {
                return null;
            }

            // Picks one list entry at random; duplicates added by overlapping ranges count as
            // separate entries.
            return attackableSystems[modInitiate.Random.Next(attackableSystems.Count)];
        }
        #endregion
    }
}
