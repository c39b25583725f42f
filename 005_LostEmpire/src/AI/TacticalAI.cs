/*
 * Turns AI decisions into fleet actions and keeps those actions current from pass to pass.
 * DoCommands runs a batch of commands, then CheckCommands walks every fleet the player owns.
 * CheckCommands sets invasion or bombardment orders on hostile systems and drops orders that would
 * leave territory. For fleets holding an AICommand it cancels orders whose goal is gone, reroutes
 * stuck fleets and advances attack and investigate routes node by node. Fleet.OldPos carries state
 * between passes: it is refreshed after each fleet's command check and compared with Position on
 * the next pass to spot fleets that have not moved.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using LostEmpire.GameLogic;

using LostEmpire.AI.Goals;
using LostEmpire.AI.Pathfinder;
using LostEmpire.AI.Commands;
using LostEmpire.NewStarmapStuff.CollisionDetection;

namespace LostEmpire.AI
{
    static class TacticalAI
    {
        /// <summary>
        /// Used by Goal and Command. CheckCommands acts only on Move, Colonize, Intercept,
        /// PatrolEmpire, Attack, Investigate, CollectTroops and Explore; every other type passes
        /// through unchanged.
        /// </summary>
        public enum Commands
        {
            Attack,
            RearmForWar,
            RearmForDefence,
            Move,
            RecallFleet,
            RecallWarFleet,
            Defend,
            MoveAndAttack,
            MoveAndDefend,
            Explore,
            Intercept,
            Repair,
            Patrol,
            Cloak,
            JoinDefenceFleets,
            JoinAttackFleets,
            JoinInvadeFleets,
            JoinAllWarFleets,
            FollowRoute,
            WaitForJoin,
            LeaveFleet,
            Invade,
            Bombard,
            Reinforce,
            CityAttack,
            Colonize,
            ProduceColonyShip,
            ProduceScoutShip,
            ProduceDefenceShip,
            ProduceWarShip,
            ProduceInvasionShip,
            ProducePlanataryDefence,
            PatrolEmpire,
            Investigate,
            CollectTroops
        };

        /// <summary>
        /// Returns units within the fleet's Range owned by another player this player is at war
        /// with. A PlanetarySystem asset yields an empty list, and any asset that is neither a
        /// PlanetarySystem nor a Fleet fails the cast below.
        /// </summary>
        public static List<IBaseUnit> IdentifyNearbyEnemies(Player player, IBaseUnit asset)
        {
            List<IBaseUnit> result = new List<IBaseUnit>();
            Fleet fleet;
            
            if (asset is PlanetarySystem)
                return result; //no attack

            fleet = (Fleet)asset;

            // The search sphere is centred on the fleet's X and Z with Y set to 0, and its radius
            // is fleet.Range.
            List<IBaseUnit> items = modInitiate.QuadTree.GetItemsInRange<IBaseUnit>(new BoundingSphere(new Vector3(fleet.Position.X, 0, fleet.Position.Z), fleet.Range));
            
            //are any of the items owned by an active empire we are at war with?
            foreach (IBaseUnit item in items)
            {
                if (item.Owner != null && item.Owner != player)
                {
                    // Owners whose Index is at or beyond ActivePlayers.Count are ignored. The
                    // remaining owners must also be at war with player to be added.
                    if ((item.Owner.Index < modInitiate.ActivePlayers.Count) && player.Diplomacy.IsAtWar(item.Owner))
                    {
                        result.Add(item);
                    }
                }
            }
            return result;
        }


        public static bool FoundOtherRace(Player player, IBaseUnit asset)
        {


            return false;
        }


        /// <summary>
        /// Runs the order at once instead of queuing it. The target goes into a Goal built with
        /// 1.0f and the same command type, and the command is issued for asset.Index.
        /// </summary>
        public static void DirectCommand(IBaseUnit asset, IBaseUnit target, Commands type)
        {
            Goal g = new Goal(target, 1.0f, type);
            Command c = new Command(type, asset.Index, g);
            c.DoCommand();
            c = null;
        }

        /// <summary>
        /// Every element must be a Command, because the loop casts each ICommand to Command.
        /// CheckCommands runs only after the whole batch, so it sees the orders and waypoints that
        /// were just set.
        /// </summary>
        public static void DoCommands(Player player, List<ICommand> commands)
        {
            foreach (Command curCommand in commands)
            {
                curCommand.DoCommand();
            }
            CheckCommands(player);
        }

        /// <summary>
        /// Runs once per call over all of player's fleets. The orbit and territory checks apply to
        /// every live fleet. The switch then updates only fleets that hold an AICommand, and only
        /// those fleets get OldPos refreshed.
        /// </summary>
        private static void CheckCommands(Player player)
        {
            PlanetarySystem target;
            PlanetarySystem planet;
            Node node;
            int marines;
            foreach (Fleet fleet in player.OwnedFleets.Values)
            {
                // Fleets with Index -1 and empty fleets are skipped before their location or
                // command is read.
                if (fleet.Index == -1 || fleet.ShipCount == 0)
                    continue;

                //we've arrived and we'll be a new owner ;)
                if ((fleet.InOrbit) && fleet.Owner.IsAtWar(fleet.AtPlanetarySystem.Owner) && fleet.HasPlanetaryWeapons)
                {
                    if (fleet.army.Size > 0) // nuking dont carry troops fleet can start the invasion
                    {
                        fleet.Order = FleetOrders.Invade;
                    }
                    else
                    {
                        fleet.Order = FleetOrders.OrbitalBombardment;
                    }
                }

                if(fleet.WayPoints.Count > 0)
                {
                    // Only the leg to the first waypoint is tested. A lone ship with no Scout hull
                    // loses its waypoints and command when that leg leaves territory; scouts and
                    // fleets of several ships keep going.
                    if(!fleet.IsLineInTerritory(fleet.Position, fleet.WayPoints.First.Value.Position))
                    {
                        if(fleet.ClassCount(HullClasses.Scout) == 0 && fleet.ShipCount == 1)
                        {
                            fleet.WayPoints.Clear();
                            fleet.AICommand = null;                            
                            fleet.Order = FleetOrders.MoveTo;
                        }
                    }
                }

                if (fleet.AICommand != null)
                {
                    //has it done anything yet
                    switch (fleet.AICommand.Type)
                    {
                        case Commands.Move:
                            // A fleet carrying a colony ship that has reached the goal's exact
                            // position drops its route and its command.
                            if ((fleet.ClassCount(HullClasses.Colonyship) > 0) && (fleet.Position == fleet.AICommand.Goal.Target.Position))
                            {
                                fleet.RemoveWaypoints();
                                fleet.Order = FleetOrders.MoveTo;     
                                fleet.AICommand = null;
                            }
                            // Position equal to OldPos means the fleet has not moved since its
                            // last check. It is sent to its nearest owned planet, or to the
                            // capital when none is found. If it already sits at that planet, the
                            // command is simply dropped. This test runs even after the colony-ship
                            // branch above, so a stopped colony fleet can get a new command in the
                            // same pass.
                            if (fleet.Position == fleet.OldPos)
                            {
                                planet = AnalysisAI.FindMyClosestOwnedPlanet(player, fleet.Position);                                
                                if (planet == null)
                                {
                                    //we lost all colonies
                                    //put the fleet in the capital
                                    planet = modInitiate.Stars[player.Capital.Index];
                                    fleet.RemoveWaypoints();
                                    fleet.Order = FleetOrders.MoveTo;
                                    fleet.SetWayPoint(planet.Position, true, true);
                                    // This command is typed Intercept with a Move goal. On the
                                    // next pass the fleet is therefore handled by the Intercept
                                    // case, which drops the command once the line to the capital
                                    // leaves territory or fleet.Target has no ships.
                                    fleet.AICommand = new Command(Commands.Intercept, fleet.Index, new Goal(planet, 0.0f, Commands.Move));
                                    
                                }
                                else if (fleet.AtPlanetarySystem != planet)
                                {
                                    fleet.RemoveWaypoints();
                                    fleet.Order = FleetOrders.MoveTo;
                                    fleet.SetWayPoint(planet.Position, true, true);
                                    fleet.AICommand = new Command(Commands.Move, fleet.Index, new Goal(planet, 0.0f, Commands.Move));
                                }
                                else
                                {
                                    fleet.Order = FleetOrders.MoveTo;
                                    fleet.AICommand = null;
                                }
                            }
                            break;

                        case Commands.Colonize:
                            target = (PlanetarySystem)fleet.AICommand.Goal.Target;
                            // The order is reconsidered once the target is colonized or is owned
                            // by someone other than the fleet's owner. With no colonized planet
                            // left, the fleet moves to the capital. Otherwise, an own target that
                            // is not a fuel station ends the command, and a colonized foreign
                            // target sends the fleet to its closest colonized planet. An
                            // uncolonized foreign target and an own fuel station match neither
                            // inner branch and keep the command.
                            if (target.IsColonized || target.Owner != fleet.Owner)
                            {
                                planet = AnalysisAI.FindMyClosestColonizedPlanet(player, fleet);
                                if (planet == null)
                                {
                                    //we lost all colonies
                                    //put the fleet in the capital
                                    planet = modInitiate.Stars[player.Capital.Index];
                                    fleet.RemoveWaypoints();
                                    fleet.Order = FleetOrders.MoveTo;
                                    fleet.SetWayPoint(planet.Position, true, true);
                                    fleet.AICommand = new Command(Commands.Move, fleet.Index, new Goal(planet, 0.0f, Commands.Move));
                                }
                                else if (target.Owner == fleet.Owner && !target.IsFuelStation)
                                {
                                    fleet.Order = FleetOrders.MoveTo;
                                    fleet.AICommand = null;
                                }
                                else if (target.IsColonized && target.Owner != fleet.Owner)
                                {
                                    fleet.RemoveWaypoints();
                                    fleet.Order = FleetOrders.MoveTo;
                                    fleet.SetWayPoint(planet.Position, true, true);
                                    fleet.AICommand = new Command(Commands.Move, fleet.Index, new Goal(planet, 0.0f, Commands.Move));
                                }
                            }
                            break;

                        case Commands.Intercept:

                            // Ends the intercept when the straight line to the goal target leaves
                            // territory or the fleet's own Target has no ships left. The fleet's
                            // current Order is left as it is.
                            if (!fleet.IsLineInTerritory(fleet.Position, fleet.AICommand.Goal.Target.Position) || fleet.Target.ShipCount == 0)
                            {
                                fleet.AICommand = null;
                            }
                            break;
                        case Commands.PatrolEmpire:
                            // An idle patrolling fleet picks a new system only when Next(0, 3)
                            // returns 0, so it may wait several passes before moving on.
                            if ((fleet.WayPoints.Count == 0) && (modInitiate.Random.Next(0, 3) == 0))
                            {                                
                                // i counts down through ColonizedSystems in enumeration order.
                                // Example: with four systems and i = 2, the third system is
                                // chosen. If the fleet is already at that third system, i drops to
                                // -1, nothing else matches, and the fleet stays idle until a later
                                // pass.
                                int i = modInitiate.Random.Next(0, player.ColonizedSystems.Count);
                                foreach (PlanetarySystem planetS in player.ColonizedSystems.Values)
                                {                                    
                                    if((i == 0) && (planetS != fleet.AtPlanetarySystem))
                                    {
                                        // Both components come from NextDouble and are
                                        // non-negative. After normalising and scaling, the
                                        // waypoint sits 40 units from the system toward positive X
                                        // and Z rather than on the system itself.
                                        Vector3 deviation = new Vector3((float)modInitiate.Random.NextDouble(), 0, (float)modInitiate.Random.NextDouble());
                                        deviation.Normalize();
                                        deviation *= 40;
                                        fleet.SetWayPoint(planetS.Position + deviation, true, true);
                                        fleet.AICommand.Goal.Target = planetS;
                                        break;
                                    }
                                    i--;
                                }
                            }
                            else if (fleet.WayPoints.Count != 0)
                            {
                                // Arrival needs exact equality with the first waypoint's position.
                                // Clearing the command then ends the patrol, and a new
                                // PatrolEmpire command is needed to continue.
                                if (fleet.Position == fleet.WayPoints.First.Value.Position)
                                {
                                    fleet.RemoveWaypoints();
                                    fleet.Order = FleetOrders.MoveTo;
                                    fleet.AICommand = null;
                                }
                            }
                            break;
                        case Commands.Attack :
                        case Commands.Investigate :
                            // Without a route there is nothing to follow, so the command ends and
                            // the fleet reverts to MoveTo.
                            if (!fleet.HasRoute)
                            {
                                fleet.AICommand = null;
                                fleet.Order = FleetOrders.MoveTo;                                
                            }
                            else if (!fleet.Owner.IsAtWar(fleet.Path.Target.Owner) && fleet.FleetType == FleetType.Attack)
                            {                                
                                fleet.CalcRoute(fleet.Owner.Capital);
                            }
                            else if(fleet.Path.CurNode != null)
                            {
                                // Being within 100 units of the current node counts as reaching
                                // it, and the fleet is pointed at the next node. On the last leg
                                // (CountLeft 1), an Investigate mission not already bound for the
                                // capital heads home. Otherwise the fleet sets Invade when it
                                // carries troops, or OrbitalBombardment when it has planetary
                                // weapons, and then moves onto the final planet.
                                if ((fleet.Position - fleet.Path.CurNode.Planet.Position).Length() < 100)
                                {
                                    node = fleet.Path.NextNode;
                                    if (fleet.Path.CountLeft == 1)
                                    {
                                        if (fleet.AICommand.Type == Commands.Investigate && fleet.Path.Target != player.Capital)
                                        {//on a research mission, head back to the capital
                                            fleet.CalcRoute(player.Capital);
                                            fleet.Order = FleetOrders.MoveTo;
                                        }
                                        else
                                        {
                                            if (fleet.army.Size > 0)
                                            {// nuking dont carry troops fleet can start the invasion
                                                fleet.Order = FleetOrders.Invade;
                                            }
                                            else if (fleet.HasPlanetaryWeapons)
                                            {
                                                fleet.Order = FleetOrders.OrbitalBombardment;
                                            }
                                            fleet.SetWayPoint(node.Planet.Position, false, false);
                                        }
                                    }
                                    else if(node != null)
                                    {
                                        fleet.SetWayPoint(node.Planet.Position, false, false);
                                    }
                                }
                                else
                                {
                                    // Farther than 100 units from the current node, the fleet
                                    // heads there only while the line stays in territory;
                                    // otherwise the command is dropped.
                                    if (fleet.IsLineInTerritory(fleet.Position, fleet.Path.CurNode.Planet.Position))
                                    {
                                        fleet.SetWayPoint(fleet.Path.CurNode.Planet.Position, false, false);
                                    }
                                    else
                                    {
                                        fleet.AICommand = null;
                                    }
                                    fleet.Order = FleetOrders.MoveTo;
                                }
                            }
                            else
                            {
                                fleet.AICommand = null;
                                fleet.Order = FleetOrders.MoveTo;
                            }
                            break;
                        case Commands.CollectTroops:
                            target = (PlanetarySystem)fleet.AICommand.Goal.Target;
                            // A missing, uncolonized or emptied pickup planet ends the command.
                            // Because AICommand is then null, the transfer below is skipped, so a
                            // null target is never used there.
                            if (target == null || !target.IsColonized || target.PlanetaryDefense.DefendingArmy.Size <= 0)
                            {
                                fleet.RemoveWaypoints();
                                fleet.AICommand = null;
                            }
                            if (fleet.AICommand != null && fleet.Position == fleet.AICommand.Goal.Target.Position)
                            {
                                // The transfer is capped by the fleet's free room, getMaxArmy() -
                                // army.Size. Example: capacity 10, army 4, garrison 9 gives free
                                // room 6, which is not more than 9. So 6 marines move, the fleet
                                // reaches 10 and the garrison drops to 3. With a garrison of 5
                                // instead, all 5 move in the first branch.
                                if (fleet.getMaxArmy() - fleet.army.Size > target.PlanetaryDefense.DefendingArmy.Size)
                                {
                                    fleet.army.Size += target.PlanetaryDefense.DefendingArmy.Size;
                                    target.PlanetaryDefense.DefendingArmy.Size = 0;
                                }
                                else
                                {
                                    marines = fleet.getMaxArmy() - fleet.army.Size;
                                    fleet.army.Size = fleet.getMaxArmy();
                                    target.PlanetaryDefense.DefendingArmy.Size -= marines;

                                }
                                fleet.RemoveWaypoints();
                                fleet.AICommand = null;
                            }                            
                            break;
                        case Commands.Explore:
                            // An explorer whose Order has already reverted to MoveTo has finished
                            // exploring, so its command is cleared. The two checks below can still
                            // give it a return-home command in the same pass.
                            if (fleet.Order == FleetOrders.MoveTo)
                                fleet.AICommand = null;
                            // Not having moved since the last check means the explorer is stuck.
                            // It clears its waypoints and gets a Move command to the capital.
                            if (fleet.Position == fleet.OldPos)//im stuck  back to home
                            {
                                fleet.WayPoints.Clear();
                                Goal goalMove = new Goal(fleet.Owner.Capital, 0, Commands.Move);
                                Command returnHomeExplorer = new Command(Commands.Move, fleet.Index, goalMove);
                                fleet.Order = FleetOrders.MoveTo;
                                fleet.AICommand = returnHomeExplorer;
                            }
                            if (fleet.Order == FleetOrders.Explore)//someone else discovered my planets go home                             
                            {
                                // A fleet still exploring with no unscanned planets left has
                                // nothing more to do, so it is sent home with the same return
                                // command.
                                if (AnalysisAI.GetUnscannedPlanets(fleet.Owner, fleet).Count < 1)//nothing more to scout
                                {
                                    fleet.WayPoints.Clear();
                                    Goal goalMove = new Goal(fleet.Owner.Capital, 0, Commands.Move);
                                    Command returnHomeExplorer = new Command(Commands.Move, fleet.Index, goalMove);
                                    fleet.Order = FleetOrders.MoveTo;
                                    fleet.AICommand = returnHomeExplorer;
                                }
                            }
                            break;

                        // These command types need no follow-up here and are left unchanged.
                        case Commands.RearmForWar:
                            break;
                        case Commands.RearmForDefence:
                            break;
                        case Commands.RecallFleet:
                            break;
                        case Commands.RecallWarFleet:
                            break;
                        case Commands.Defend:
                            break;
                        case Commands.MoveAndAttack:
                            break;
                        case Commands.MoveAndDefend:
                            break;
                    }
                    // Recorded after the switch even when the switch cleared the command. The
                    // stuck checks in Move and Explore on the next pass compare against this
                    // position.
                    fleet.OldPos = fleet.Position;
                }
            }
        }

    }
}
