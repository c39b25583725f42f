/*
 * Wraps one AI order for one fleet: the fleet is named by its index in modInitiate.Fleets, and the
 * order is paired with a command type and a Goal whose Target is the object acted on. Assign
 * attaches the command only when the fleet has none. DoCommand then turns the type into fleet
 * orders, routes and waypoints, usually storing itself back as the fleet's AICommand, and records
 * the current turn number. Routes come either from a direct CalcRoute or from
 * CreateBestRouteToTarget, which uses a straight line inside owned territory or else a
 * planet-to-planet path. StoreCommand writes the command into save data.
 */
using System;
using LostEmpire.AI.Goals;
using LostEmpire.GameLogic;
using Microsoft.DirectX;
using LostEmpire.AI.Pathfinder;

namespace LostEmpire.AI.Commands
{
    class Command :ICommand
    {
        /// <summary>
        /// Only the asset's index is kept; the fleet is looked up in modInitiate.Fleets each time
        /// Asset is read.
        /// </summary>
        public Command( TacticalAI.Commands type, int asset, Goal target)
        {
            assetindex = asset;
            this.target = target;
            this.type = type;
        }

        public TacticalAI.Commands Type { get { return this.type; } }
        /// <summary>
        /// Set to modInitiate.TurnNo at the end of every DoCommand call.
        /// </summary>
        public int GivenTurnnr { get { return givenNr; } set { givenNr = value; } }
        public Goal Goal { get { return target; } set { target = value; } }
        /// <summary>
        /// The getter resolves through the stored index, so it returns whatever fleet currently
        /// sits at that slot of modInitiate.Fleets.
        /// </summary>
        public IBaseUnit Asset { get { return modInitiate.Fleets[assetindex]; } set { asset = value; } }

        /// <summary>
        /// Colonize accepts units with the same owner, Attack accepts units whose owners are at
        /// war, and every other command type is rejected.
        /// </summary>
        private bool IsTargetValid( IBaseUnit a, IBaseUnit b)
        {
            if( type == TacticalAI.Commands.Colonize)
            {
                if( a.Owner == b.Owner)
                    return true;
                return false;
            }
            else if( type == TacticalAI.Commands.Attack)
            {
                if( a.Owner.Diplomacy.IsAtWar(b.Owner))
                    return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Expects a Fleet asset and, for most types, a goal with a target. Any exception raised
        /// along the way, such as a failed cast or a null fleet, is swallowed by the catch, and the
        /// turn number is still recorded.
        /// </summary>
        public void DoCommand()
        {
            IBaseUnit ass = null;
            IBaseUnit targ = null;

            if (Asset != null)
                ass = Asset;

            if (target != null)
                targ = target.Target;

            try
            {

                Fleet a = ass as Fleet;

                switch (type)  
                {
                    case TacticalAI.Commands.Attack:
                        // Attack only routes the fleet to the target system; no attack order is
                        // set here.
                        CalcPath(a, target.Target);
                        break;

                    case TacticalAI.Commands.Investigate:
                        CalcPath(a, target.Target);

                        // The fleet is registered as the owner's investigation fleet only if a
                        // complete path was found.
                        if (a.Path.isPathComplete)
                        {
                            a.Owner.KnowledgeBase.InvestigationFleet = a.Index;
                        }
                        break;

                    case TacticalAI.Commands.Invade:
                        // The target must be a PlanetarySystem; otherwise the cast throws before
                        // the order is set.
                        a.CalcRoute((PlanetarySystem)target.Target);
                        a.Order = FleetOrders.Invade;
                        a.AICommand = this;
                        break;

                    case TacticalAI.Commands.Bombard:
                        a.CalcRoute((PlanetarySystem)target.Target);
                        a.Order = FleetOrders.OrbitalBombardment;
                        a.AICommand = this;
                        break;

                    case TacticalAI.Commands.Explore:
                        a.Order = FleetOrders.Explore;
                        a.AICommand = this;
                        break;

                    case TacticalAI.Commands.Colonize:
                        CreateBestRouteToTarget(a, target.Target);
                        a.Order = FleetOrders.Colonize;
                        a.AICommand = this;
                        break;
                    case TacticalAI.Commands.Patrol:
                        CreateBestRouteToTarget(a, target.Target);
                        a.Order = FleetOrders.Patrol;
                        a.AICommand = this;
                        break;
                    case TacticalAI.Commands.PatrolEmpire:
                        a.Order = FleetOrders.Patrol;
                        a.AICommand = this;
                        break;
                    case TacticalAI.Commands.Intercept:
                        a.Order = FleetOrders.Intercept;
                        a.Target = (Fleet)target.Target;
                        a.AICommand = this;
                        break;

                    case TacticalAI.Commands.JoinDefenceFleets:
                    case TacticalAI.Commands.JoinAttackFleets:
                    case TacticalAI.Commands.JoinInvadeFleets:
                    case TacticalAI.Commands.JoinAllWarFleets:
                        
                        // Within 100 units of the gathering fleet, every ship moves into it and
                        // this fleet is emptied and removed. Otherwise the fleet keeps moving
                        // towards it and merges on a later call once close enough.
                        if ((a.Position - target.Target.Position).Length() < 100)
                        {
                            Fleet f1 = target.Target as Fleet;

                            foreach (Ship s in a)
                            {
                                f1.AddShip(s);
                            }

                            a.RemoveAllShips();
                            Fleet.KillFleet(a);
                            a.FleetType = FleetType.Defend;
                        }
                        else
                        {
                            MoveToCommand(a, target.Target);
                        }
                        break;

                    case TacticalAI.Commands.WaitForJoin:
                        a.Order = FleetOrders.MoveTo;
                        a.AICommand = this;
                        break;

                    case TacticalAI.Commands.Move:
                    case TacticalAI.Commands.RecallFleet:
                    case TacticalAI.Commands.RecallWarFleet:
                    case TacticalAI.Commands.CollectTroops:
                        MoveToCommand(a, target.Target);
                        break;

                    default:
                        break;
                }

                if (a.Name == "Fleet 60" && a.Owner.Name == "AI 2 Megalanian")
                {
                    a.Name = "Fleet 60";
                }
            }
            catch (Exception)
            {
            }

            givenNr = modInitiate.TurnNo;
        }


        /// <summary>
        /// Shared by moves, recalls, troop collection and distant joins: it plans a territory-aware
        /// route, then sets a plain MoveTo order owned by this command.
        /// </summary>
        private void MoveToCommand(Fleet fleet, IBaseUnit target)
        {
            CreateBestRouteToTarget(fleet, target);
            fleet.Order = FleetOrders.MoveTo;
            fleet.AICommand = this;
        }

        /// <summary>
        /// Because of the "as" cast, a target that is not a system reaches CalcRoute as null. With
        /// no target at all, the fleet is left on MoveTo with no AI command.
        /// </summary>
        public void CalcPath(Fleet fleet, IBaseUnit target)
        {

            if (target != null)
            {           
                fleet.CalcRoute(target as PlanetarySystem);
                fleet.Order = FleetOrders.MoveTo;
                fleet.AICommand = this;
            }
            else
            {
                fleet.Order = FleetOrders.MoveTo;
                fleet.AICommand = null;
            }
        }

        /// <summary>
        /// Does nothing and returns false when the fleet already holds an AI command;
        /// ResourceAllocation relies on this so that no fleet takes two commands.
        /// </summary>
        public bool Assign()
        {
            if( Asset.AICommand != null)
                return false;
            Asset.Assign( this); 
            return true;
        }

        /// <summary>
        /// When the straight line stays in the owner's territory, a single waypoint goes to the
        /// target. Otherwise the path runs between the owned planets nearest the fleet and nearest
        /// the destination, so the last waypoint is that planet rather than the target. For Patrol,
        /// the territory check uses the owner's colonized planet nearest the target.
        /// </summary>
        private void CreateBestRouteToTarget(Fleet fleet, IBaseUnit target)
        {
            if (target != null)
            {
                Vector3 tar;

                if (type == TacticalAI.Commands.Patrol)
                {
                    tar = AnalysisAI.FindMyClosestColonizedPlanet(fleet.Owner, target).Position;
                }
                else
                {
                    tar = target.Position;
                }
                if (fleet.IsLineInTerritory(fleet.Position, tar))
                {
                    fleet.SetWayPoint(target.Position, true, true);
                }
                else
                {
                    fleet.SetWayPoint(fleet.Position, false, true);

                    fleet.Path.CalcPath(AnalysisAI.FindMyClosestOwnedPlanet(fleet.Owner, fleet.Position), AnalysisAI.FindMyClosestOwnedPlanet(fleet.Owner, tar), fleet.Owner, fleet);

                    if (fleet.Path.isPathComplete)
                    {
                        // The do-while adds at least the current node's planet, then keeps adding
                        // nodes while the path reports a remaining route.
                        do
                        {
                            fleet.SetWayPoint(fleet.Path.CurNode.Planet.Position, true, true);
                            var next = fleet.Path.NextNode;
                        } while (fleet.Path.HasRoute);
                    }
                }
            }
            else if (fleet.Order != FleetOrders.Explore)
            {
                fleet.AICommand = null;
                fleet.Order = FleetOrders.MoveTo;
            }
        }
        /// <summary>
        /// Fills the save record in place and returns the same instance; a missing goal is saved as
        /// an empty GoalData.
        /// </summary>
        public LostEmpire.LoadSave.DataElements.FleetData StoreCommand(LostEmpire.LoadSave.DataElements.FleetData fd)
        {
            fd.AICommand = new LostEmpire.LoadSave.DataElements.CommandData();
            fd.AICommand.asset = Asset.Index;
            fd.AICommand.type = (int)Type;
            if (target != null)
            {
                fd.AICommand.target = target.StoreGoal();
            }
            else
            {
                fd.AICommand.target = new LostEmpire.LoadSave.DataElements.GoalData();
            }
            return fd;
        }

        /// <summary>
        /// Needs both a goal with a target and a resolvable asset; if either is null, this throws.
        /// </summary>
        public override string ToString()
        {
            return "command type is: " + Type + ", command target is: " + target.Target.ToString() +
                " and index " + target.Target.Index + ", command asset is: " +  Asset.ToString() +
                " and index " + Asset.Index;
        }

        private int givenNr;
        private Goal target;
        private IBaseUnit asset;
        private TacticalAI.Commands type;
        /// <summary>
        /// Index into modInitiate.Fleets and the only link from this command to its fleet.
        /// </summary>
        private int assetindex; 
    }
}
