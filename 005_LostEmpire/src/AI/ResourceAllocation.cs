/*
 * Turns one player's goal heap into fleet commands for the turn and, for goals no fleet could
 * take, into production goals. Goals are drained from the heap one by one. For each goal, every
 * owned fleet with a valid index and ships is tested against the goal type. Matches either go
 * straight into a command heap or compete for a single best command per goal. The commands are
 * then offered to their fleets through Assign, which succeeds only for fleets without a current
 * command, and the accepted ones are returned. Unassigned goals, weighed against the top priority
 * of the current strategic state, become production goals handed to ProductionAI.Produce.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using LostEmpire.AI.Goals;
using LostEmpire.AI.Commands;
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff;
using LostEmpire.AI.Pathfinder;
using LostEmpire.AI.Strategies;

namespace LostEmpire.AI
{
    static class ResourceAllocation
    {
        public static PathCalculator path = new PathCalculator();
        public static int playerIndex = 0;

        /// <summary>
        /// Fleets and goals change during the scan: AICommand fields are cleared and goal targets
        /// and types rewritten before any command is assigned, so the order of goals in the heap
        /// changes the outcome. Only commands whose Assign call succeeded are returned.
        /// </summary>
        public static List<ICommand> AllocateResourcesForGoals( Player player, BinaryHeap goals)
        {

            List<ICommand> cmds = new List<ICommand>();
            List<ICommand> unassignedCommands = new List<ICommand>();
            List<Goal> unassignedGoals = new List<Goal>();
			// Each production flag limits its kind of request to one per call, however many
			// unassigned goals ask for it.
			bool isProduceColonyShip = false;
			bool isProduceScoutShip = false;
			bool isProduceDefence = false;
			bool isRearmForWar = false;
            BinaryHeap prodGoals = new BinaryHeap();
			BinaryHeap commandHeap = new BinaryHeap();
			BinaryHeap heap = player.StrategicSM.CurrentState.GetPriorityHeap();
			// Top entry of the current strategic state's priority heap; RecallFleet commands are
			// queued at its value instead of the goal's own priority.
			Priority strategyPriority = (Priority)heap.Remove();
            // Lowered to the distance of each picked fleet, so a later candidate replaces the
            // earlier pick only when it is closer.
            float mindist = 99999.0f;
            // These flags mark whether the first fleet of a join goal has been picked as the
            // gathering point. They are shared across all goals this turn.
            bool dfdAvailable = true;
            bool atDAvailable = true;
            bool inAvailable = true;
            bool awDAvailable = true;
            // The fleet behind the current goal's cmd. Every branch that sets cmd also sets this,
            // so after the fleet loop it belongs to the same goal whenever cmd is non-null.
            Fleet fleet = null;
			while( goals.Count > 0)
			{
				Goal goal = (Goal)goals.Remove();
				Command cmd = null;
                // Only the recall, join and troop collection branches clear this. Goals that
                // depend on cmd count as failed when no fleet matched. Attack, Defend, RearmForWar
                // and RearmForDefence never clear it, so they always reach the unassigned list,
                // which is how the rearm goals trigger production below.
                bool failed = true;

                foreach (Fleet flt in player.OwnedFleets.Values)
                {
                    // Fleets with index -1 or with no ships are never given commands.
                    if( flt.Index == -1 || flt.ShipCount==0)
                    {
                        continue;
                    }
 

                    switch (goal.Type)
                    {
                        case TacticalAI.Commands.RearmForWar:
                            break;
                        case TacticalAI.Commands.RearmForDefence:
                            break;
                        case TacticalAI.Commands.Move:
                            break;
                        case TacticalAI.Commands.MoveAndAttack:
                            break;
                        case TacticalAI.Commands.MoveAndDefend:
                            break;
                        case TacticalAI.Commands.Repair:
                            break;
                        case TacticalAI.Commands.Cloak:
                            break;
                        case TacticalAI.Commands.RecallFleet:
                            // A fleet on an Investigate command keeps it. Any other command that
                            // is not already a recall is dropped, and each remaining fleet,
                            // including those already recalling, gets a recall command.
                            if (flt.AICommand != null && flt.AICommand.Type == TacticalAI.Commands.Investigate)
                            {
                                break;
                            }

                            if (flt.AICommand != null && flt.AICommand.Type != TacticalAI.Commands.RecallFleet)
                            {
                                flt.AICommand = null;
                            }

                            commandHeap.Insert(strategyPriority.PriorityVal, new Command(goal.Type, flt.Index, goal)); 
                            failed = false;
                            break;
                        case TacticalAI.Commands.RecallWarFleet:
                            // Only attack and invasion fleets more than 1000 units from the
                            // capital are recalled. The flag below is cleared even when none
                            // qualify, so this goal never becomes unassigned once any fleet was
                            // scanned.
                            if (flt.FleetType == FleetType.Attack || flt.FleetType == FleetType.Invasion)
                            {
                                Vector3 v2 = flt.Position - player.Capital.Position;

                                if (v2.Length() > 1000)
                                {
                                    if (flt.AICommand != null && flt.AICommand.Type != TacticalAI.Commands.RecallFleet && flt.AICommand.Type != TacticalAI.Commands.RecallWarFleet)
                                    {
                                        flt.AICommand = null;
                                    }

                                    commandHeap.Insert(goal.Priority, new Command(goal.Type, flt.Index, goal));
                                }
                            }
                            failed = false;
                            break;
                        case TacticalAI.Commands.JoinDefenceFleets:

                            // The first defend fleet met becomes the gathering point and gets no
                            // command. Each later one loses its command and is sent a join command
                            // aimed at the goal's target, which Command.DoCommand merges once
                            // within 100 units.
                            if (flt.FleetType != FleetType.Defend)
                            {
                                break;
                            }

                            failed = false;

                            if (dfdAvailable)
                            {
                                dfdAvailable = false;
                                flt.AICommand = null;
                                goal.Target = flt;
                                break;
                            }

                            if (flt.AICommand != null)
                            {
                                flt.AICommand = null;
                            }

                            if (!dfdAvailable)
                            {
                                Vector3 v2 = goal.Target.Position - flt.Position;

                                if (v2.Length() < 100)
                                {
                                    flt.AICommand = null;
                                }

                                commandHeap.Insert(goal.Priority, new Command(goal.Type, flt.Index, goal));
                                break;
                            }
                            commandHeap.Insert(goal.Priority, new Command(TacticalAI.Commands.WaitForJoin, flt.Index, goal));
                            break;

                        case TacticalAI.Commands.JoinAttackFleets:

                            // Same scheme as the defence join, limited to attack fleets.
                            if (flt.FleetType != FleetType.Attack)
                            {
                                break;
                            }

                            failed = false;

                            if (atDAvailable)
                            {
                                atDAvailable = false;
                                flt.AICommand = null;
                                goal.Target = flt;
                                break;
                            }

                            if (flt.AICommand != null)
                            {
                                flt.AICommand = null;
                            }

                            if (!atDAvailable)
                            {
                                Vector3 v2 = goal.Target.Position - flt.Position;

                                if (v2.Length() < 100)
                                {
                                    flt.AICommand = null;
                                }

                                commandHeap.Insert(goal.Priority, new Command(goal.Type, flt.Index, goal));
                                break;
                            }

                            commandHeap.Insert(goal.Priority, new Command(TacticalAI.Commands.WaitForJoin, flt.Index, goal));
                            break;
                        case TacticalAI.Commands.JoinInvadeFleets:

                            // Same scheme again, limited to invasion fleets.
                            if (flt.FleetType != FleetType.Invasion)
                            {
                                break;
                            }

                            failed = false;

                            if (inAvailable)
                            {
                                inAvailable = false;
                                flt.AICommand = null;
                                goal.Target = flt;
                                break;
                            }

                            if (flt.AICommand != null)
                            {
                                flt.AICommand = null;
                            }

                            if (!inAvailable)
                            {
                                Vector3 v2 = goal.Target.Position - flt.Position;

                                if (v2.Length() < 100)
                                {
                                    flt.AICommand = null;
                                }

                                commandHeap.Insert(goal.Priority, new Command(goal.Type, flt.Index, goal));
                                break;
                            }

                            commandHeap.Insert(goal.Priority, new Command(TacticalAI.Commands.WaitForJoin, flt.Index, goal));
                            break;
                        case TacticalAI.Commands.JoinAllWarFleets:

                            // Attack and defend fleets both gather under this goal.
                            if (flt.FleetType != FleetType.Attack && flt.FleetType != FleetType.Defend)
                            {
                                break;
                            }

                            failed = false;

                            if (awDAvailable)
                            {
                                awDAvailable = false;
                                flt.AICommand = null;
                                goal.Target = flt;
                                break;
                            }

                            if (flt.AICommand != null)
                            {
                                flt.AICommand = null;
                            }

                            if (!awDAvailable)
                            {
                                Vector3 v2 = goal.Target.Position - flt.Position;

                                if (v2.Length() < 100)
                                {
                                    flt.AICommand = null;
                                }

                                commandHeap.Insert(goal.Priority, new Command(goal.Type, flt.Index, goal));
                                break;
                            }

                            commandHeap.Insert(goal.Priority, new Command(TacticalAI.Commands.WaitForJoin, flt.Index, goal));
                            break;
                        case TacticalAI.Commands.Intercept:

                            // A target fleet that already has no ships is not chased.
                            if (goal.Target != null && ((Fleet)goal.Target).ShipCount == 0)
                            {
                                break;
                            }

                            if (flt.AICommand != null && (flt.AICommand == null || flt.AICommand.Type == TacticalAI.Commands.Intercept))
                            {
                                break;
                            }

                            // Only attack, defend and invasion fleets may intercept; the nearest
                            // one wins through the mindist comparison.
                            if (flt.FleetType != FleetType.Attack && flt.FleetType != FleetType.Defend && flt.FleetType != FleetType.Invasion)
                            {
                                break;
                            }

                            Vector3 v = flt.Position - goal.Target.Position;
                            float length = v.Length();

                            // cmd is null when each goal starts, so the first eligible fleet is
                            // always taken, even if it is farther than a distance left in mindist
                            // by an earlier goal.
                            if (cmd == null || length < mindist)
                            {
                                mindist = length;
                                cmd = new Command(goal.Type, flt.Index, goal);

                                fleet = flt;
                            }
                            break;
                        case TacticalAI.Commands.Patrol:
                        case TacticalAI.Commands.PatrolEmpire:
                            // Each idle defend fleet overwrites cmd, so the last one in
                            // OwnedFleets order gets the goal. The command type is always
                            // PatrolEmpire, which DoCommand turns into a Patrol order without
                            // routing.
                            if (flt.AICommand == null && flt.FleetType == FleetType.Defend)
                            {
                                cmd = new Command(TacticalAI.Commands.PatrolEmpire, flt.Index, goal);
                                fleet = flt;
                            }
                            break;
                        case TacticalAI.Commands.Attack:

                            // Every attack fleet not busy attacking, collecting troops or
                            // intercepting gets its own command, and goal.Target is reset to that
                            // fleet's closest enemy planet before the command is built.
                            if (flt.FleetType != FleetType.Attack ||
                                (flt.AICommand != null && flt.AICommand.Type == TacticalAI.Commands.Attack)||
                                (flt.AICommand != null && flt.AICommand.Type == TacticalAI.Commands.CollectTroops)||
                                (flt.AICommand != null && flt.AICommand.Type == TacticalAI.Commands.Intercept))
                            {
                                break;
                            }

                            flt.AICommand = null;
                            goal.Target = AnalysisAI.FindClosestEnemyPlanet(flt);
                            commandHeap.Insert(goal.Priority, new Command(goal.Type, flt.Index, goal));
                            break;

                        case TacticalAI.Commands.Investigate:
                            // Picks the nearest fleet holding at least one scout that is not
                            // already investigating.
                            if (flt.ClassCount(HullClasses.Scout) == 0 ||
                                (flt.AICommand != null && flt.AICommand.Type == TacticalAI.Commands.Investigate))
                            {
                                break;
                            }
                            Vector3 v3 = flt.Position - goal.Target.Position;
                            float len = v3.Length();

                            if (cmd == null || len < mindist)
                            {
                                mindist = len;
                                cmd = new Command(goal.Type, flt.Index, goal);

                                fleet = flt;
                            }

                            break;
                        case TacticalAI.Commands.Defend:
                            // Acts only when a scanned fleet is patrolling: it pops the top record
                            // of a clone of the danger list. If that record's City is a fleet of a
                            // known owner, the goal is rewritten into an Attack on it. Because the
                            // switch reads goal.Type for each fleet, the remaining fleets in this
                            // loop are then handled by the Attack case.
                            if (flt.AICommand != null && (flt.AICommand.Type == TacticalAI.Commands.PatrolEmpire || flt.AICommand.Type == TacticalAI.Commands.Patrol))
                            {
                                BinaryHeap clone = modInitiate.InfluenceMap.DangerList.Clone();
                                InfluenceMap.LocationRecord rec = (InfluenceMap.LocationRecord)clone.Remove();

                                if (rec.City.Owner != null && player.KnowsPlayer(rec.City.Owner) && rec.City is Fleet)
                                {
                                    goal.Type = TacticalAI.Commands.Attack;
                                    goal.Target = rec.City;
                                }
                            }
                            break;
                        case TacticalAI.Commands.Colonize:
                            // Takes an idle fleet carrying a colony ship whose territory contains
                            // the target; a later match overwrites an earlier one.
                            if (flt.AICommand != null || flt.ClassCount(HullClasses.Colonyship) == 0)
                            {
                                break;
                            }
                            if (goal.Target == null || !flt.IsPointInTerritory(goal.Target.Position))
                            {
                                break;
                            }
                            cmd = new Command(goal.Type, flt.Index, goal);
                            fleet = flt;
                            break;
                        case TacticalAI.Commands.Explore:
                            // Takes an idle fleet with a scout; the last match in the loop wins.
                            if (flt.AICommand != null || flt.ClassCount(HullClasses.Scout) == 0 )
                            {
                                break;
                            }
                            cmd = new Command(goal.Type, flt.Index, goal);
                            fleet = flt;
                            break;

                        case TacticalAI.Commands.CollectTroops:

                            // Goes to fleets with army room left, e.g. a max of 10 against a size
                            // of 4, unless they are already collecting, attacking or intercepting.
                            if (flt.getMaxArmy() > 0 && flt.getMaxArmy() > flt.army.Size)
                            {
                                if (flt.AICommand == null || (flt.AICommand != null && flt.AICommand.Type != TacticalAI.Commands.CollectTroops && flt.AICommand.Type != TacticalAI.Commands.Attack && flt.AICommand.Type != TacticalAI.Commands.Intercept))
                                {
                                    flt.AICommand = null;
                                    commandHeap.Insert(goal.Priority, new Command(goal.Type, flt.Index, goal));
                                    failed = false;
                                }
                            }
                            break;

                        default:
                            break;
                    } 
                }

				if( cmd != null)
				{
					commandHeap.Insert( goal.Priority, cmd);
                    if (fleet != null)
                    {
                        // A different command on the chosen fleet is dropped so that Assign below
                        // can succeed; a command of the same type stays, and Assign then refuses
                        // this one.
                        if (fleet.AICommand != null && fleet.AICommand.Type != goal.Type)
                        {
                            fleet.AICommand = null;
                        }
                    }
				}
				else if( failed)
				{
					unassignedGoals.Add( goal);
				}
			}
 
            foreach( Command c1 in commandHeap)
            { 
				// Assign refuses fleets that still hold an AICommand; refused commands are left
				// out of the returned list.
				if( c1.Assign())
				{
					cmds.Add( c1);
				}
				else
				{
					unassignedCommands.Add( c1);
				}
 
            }

            // A fleet can fall into several tallies at once; for example, a defend fleet with a
            // scout counts as both an idle scout and an idle defender.
            List<IBaseUnit> idleFleets = AnalysisAI.GetIdleFleet(player);
            int idleScouts = 0;
            int idleColoShips = 0;
            int idleDefenders = 0;
            int idleAttackers = 0;
            int idleInvaders = 0;

            foreach (Fleet f in idleFleets)
            {
                if (f.ClassCount(HullClasses.Scout) > 0)
                {
                    idleScouts += 1;
                }
                if (f.ClassCount(HullClasses.Colonyship) > 0)
                {
                    idleColoShips += 1;
                }
                if (f.FleetType == FleetType.Defend)
                {
                    idleDefenders += 1;
                }
                if (f.FleetType == FleetType.Attack)
                {
                    idleAttackers += 1;
                }
                if (f.FleetType == FleetType.Invasion)
                {
                    idleInvaders += 1;
                }
            }

            int scouts = 0;
            int colos = 0;


            // Sums ClassCount over every owned fleet, so these are hull totals rather than the
            // fleet counts used for the idle tallies.
            foreach (Fleet f in player.OwnedFleets.Values)
            {
                scouts +=f.ClassCount(HullClasses.Scout);
                colos+=f.ClassCount(HullClasses.Colonyship);  
            }


            //unassigned colonisations becomes first priority
			heap = player.StrategicSM.CurrentState.GetPriorityHeap();
            // Production goal priorities below are set relative to this top priority of the
            // current strategic state.
            Priority highestStrategyPriority = (Priority)heap.Remove();
            foreach( Goal g in unassignedGoals)
			{
				if( g.Type == TacticalAI.Commands.Colonize && !isProduceColonyShip)
				{
					//assign colonyships
					if( idleColoShips==0)
					{
						Goal prod = new Goal( null, 0.0f, TacticalAI.Commands.ProduceColonyShip);
                        // Worked example: TurnNo 10 and MaxPlanets 5 give 1 - (5 + 2) = -6, so a
                        // goal priority of 10 yields -60 before the strategy priority is
                        // subtracted. For a non-negative turn and positive MaxPlanets, the factor
                        // is at most -4.
                        float random = 1f-(5f+(float)modInitiate.TurnNo/((float)player.StrategicSM.CurrentState.MaxPlanets));
						float finalprio = g.Priority * random;
                        prodGoals.Insert(finalprio - highestStrategyPriority.PriorityVal, prod);
						isProduceColonyShip = true;
					}
					else if( idleScouts==0 && !isProduceScoutShip)
					{
						Goal prod = new Goal( null, 0.0f, TacticalAI.Commands.ProduceScoutShip);
                        // Worked example: 1 scout hull against MaxScoutShips 10 gives 1 - 0.1 * 5
                        // = 0.5; at 2 or more hulls the factor is zero or negative.
                        float random = 1f - ((float)scouts / (float)player.StrategicSM.CurrentState.MaxScoutShips) * 5;
						float finalprio = g.Priority * random;
                        // The request is queued only while scout hulls do not outnumber colonized
                        // systems, but the flag is set either way, so no further scout request is
                        // tried this call.
                        if (scouts <= player.ColonizedSystems.Count)
                        {
                            prodGoals.Insert(finalprio - highestStrategyPriority.PriorityVal, prod);
                        }
						isProduceScoutShip = true;
					}
				}
				else if( g.Type == TacticalAI.Commands.Explore && idleScouts ==0 && !isProduceScoutShip)
				{
					Goal prod = new Goal( null, 0.0f, TacticalAI.Commands.ProduceScoutShip);
					// Explore requests a scout at its own unscaled priority, under the same cap of
					// scout hulls to colonized systems.
					float random = 1.0f; 
					float finalprio = g.Priority * random;
                    if (scouts <= player.ColonizedSystems.Count)
                    {
                        prodGoals.Insert(finalprio - highestStrategyPriority.PriorityVal, prod);
                    }
					isProduceScoutShip = true;
				}
                else if (g.Type == TacticalAI.Commands.PatrolEmpire && !isProduceDefence)
                {
                        Goal prod = new Goal( null, 0.0f, TacticalAI.Commands.ProduceDefenceShip);
                        float random = 1f-(5f+(float)modInitiate.TurnNo/((float)player.StrategicSM.CurrentState.MaxPlanets));
                        float finalprio = g.Priority * random;
                        // A defence ship is requested at the scaled priority, plus planetary
                        // defence at the strategy priority.
                        prodGoals.Insert(finalprio - highestStrategyPriority.PriorityVal, prod);
						prodGoals.Insert( highestStrategyPriority.PriorityVal, new Goal(null, 0.0f, TacticalAI.Commands.ProducePlanataryDefence));
                    isProduceDefence = true;
                }

                else if (g.Type == TacticalAI.Commands.RearmForWar && !isRearmForWar)
                {
                    for (int i = 0; i < player.ColonizedSystems.Count; i++)
                    {
                        // For each colonized system, assuming a uniform draw in [0,1): 20% defence
                        // ship, 0.8 × 0.4 = 32% warship, and 0.8 × 0.6 = 48% invasion ship.
                        if (modInitiate.Random.NextDouble() < 0.2f)
                        {
                            prodGoals.Insert(highestStrategyPriority.PriorityVal, new Goal(null, 0.0f, TacticalAI.Commands.ProduceDefenceShip));
                        }
                        else
                        {
                            if (modInitiate.Random.NextDouble() > 0.6f)
                            {
                                prodGoals.Insert(highestStrategyPriority.PriorityVal, new Goal(null, 0.0f, TacticalAI.Commands.ProduceWarShip));
                            }
                            else
                            {
                                prodGoals.Insert(highestStrategyPriority.PriorityVal, new Goal(null, 0.0f, TacticalAI.Commands.ProduceInvasionShip));
                            }
                        }
                    }

                    prodGoals.Insert(highestStrategyPriority.PriorityVal, new Goal(null, 0.0f, TacticalAI.Commands.ProducePlanataryDefence));
                    isRearmForWar = true;
                }
                else if (g.Type == TacticalAI.Commands.RearmForDefence && !(isProduceDefence))
                {
                    for (int i = 0; i < player.ColonizedSystems.Count; i++)
                    {
                        // For each colonized system: 70% defence ship, 0.3 × 0.85 = 25.5% warship,
                        // and 0.3 × 0.15 = 4.5% invasion ship.
                        if (modInitiate.Random.NextDouble() < 0.7f)
                        {
                            prodGoals.Insert(highestStrategyPriority.PriorityVal, new Goal(null, 0.0f, TacticalAI.Commands.ProduceDefenceShip));
                        }
                        else
                        {
                            if (modInitiate.Random.NextDouble() < 0.85f)
                            {
                                prodGoals.Insert(highestStrategyPriority.PriorityVal, new Goal(null, 0.0f, TacticalAI.Commands.ProduceWarShip));
                            }
                            else
                            {
                                prodGoals.Insert(highestStrategyPriority.PriorityVal, new Goal(null, 0.0f, TacticalAI.Commands.ProduceInvasionShip));
                            }
                        }
                    }
                }
				else if( g.Type == TacticalAI.Commands.Intercept)
				{
					// Each unassigned Intercept goal adds a defence ship request at
					// float.MaxValue, with no once-per-call flag.
					prodGoals.Insert( float.MaxValue, new Goal(null, 0.0f, TacticalAI.Commands.ProduceDefenceShip));
				}
                

				// Set after every unassigned goal, so the PatrolEmpire and RearmForDefence
				// branches can run only for the first goal in the list.
				isProduceDefence = true;

                // Added for every unassigned goal, so several planetary defence requests can be
                // queued in one call.
                prodGoals.Insert(highestStrategyPriority.PriorityVal, new Goal(null, 0.0f, TacticalAI.Commands.ProducePlanataryDefence));

			}
            // ProductionAI.Produce receives every production goal built above in a single heap.
            ProductionAI.Produce(player, prodGoals);

			return cmds;
            
        }
    }
}
