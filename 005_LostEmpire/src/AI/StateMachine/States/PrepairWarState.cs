/*
 * Defines the AI strategy state for an empire preparing for war. It holds fixed limits on colony
 * ships, scouts, fleets, planets and sciences, fixed budget shares for credits and minerals, and a
 * priority heap that ranks AI tasks. The constructor fills the limits and the heap, and Enter
 * resets the owner's knowledge-base state parameters. Callers then read the limits, the shares and
 * a clone of the heap through the overridden properties.
 */
using System;
using LostEmpire.AI.Strategies;
using LostEmpire.NewStarmapStuff;
using LostEmpire.GameLogic;

namespace LostEmpire.AI.StateMachine.States
{
    public sealed class PrepairWarState : IState
    {
        /// <summary>
        /// Index into modInitiate.players. Enter uses it to reach the owning player, so it must be
        /// a valid index there before Enter runs.
        /// </summary>
        int ownerID = -1;

        /// <summary>
        /// Each entry is keyed by its Priority's PriorityVal. The constructor inserts seven
        /// entries, and only clones of this heap leave the object, through GetPriorityHeap.
        /// </summary>
        BinaryHeap priorityheap;
        int maxColonyShips;
        int maxScoutShips;
        int maxDefenceFleets;
        int maxAttackFleets;
        int maxInvasionFleets;
        float planetThreshold;
        int maxPlanets;
        int maxSciences;

        /// <summary>
        /// Credit shares: science and upkeep take 0.4 each, 0.8 of credits together.
        /// </summary>
        float creditsScience = 0.4f;
        float creditsUpkeep = 0.4f;
        /// <summary>
        /// Mineral shares add up to 0.5 + 0.375 + 0.125 = 1.0 across construction, upgrades and
        /// improvements. mineralsDiplomacy is never assigned, so it keeps its default of 0.
        /// </summary>
        float mineralsShipConstruction = 0.5f;
        float mineralsShipUpgrades = 0.375f;
        float mineralsImprovements = 0.125f;
        float mineralsDiplomacy;

        public PrepairWarState(int id)
        {
            ownerID = id;           
            
			maxColonyShips = 1; 
			maxScoutShips = 2;
			planetThreshold = 300; 
			maxPlanets = 6;
            maxSciences = 5;
            maxAttackFleets = 5;
            maxDefenceFleets = 2;
            maxInvasionFleets = 2;


            // The numbers passed here, in order of rank, are ATTACK 2, COLONIZATION 3, EXPLORATION
            // 4, DEFENCE 5, REPAIR 6, PATROL 7 and PRODUCE 9. Each is inserted under its
            // PriorityVal, so the order of the Insert calls is not the ranking.
            priorityheap = new BinaryHeap();
            Priority p = new Priority(Priority.PriorityNames.COLONIZATION, 3);
            priorityheap.Insert(p.PriorityVal, p); 
            p = new Priority(Priority.PriorityNames.EXPLORATION, 4);
            priorityheap.Insert(p.PriorityVal, p); 
            p = new Priority(Priority.PriorityNames.DEFENCE, 5);
            priorityheap.Insert(p.PriorityVal, p); 
            p = new Priority(Priority.PriorityNames.PATROL, 7);
            priorityheap.Insert(p.PriorityVal, p); 
            p = new Priority(Priority.PriorityNames.REPAIR, 6);
            priorityheap.Insert(p.PriorityVal, p);
            p = new Priority(Priority.PriorityNames.ATTACK, 2);
            priorityheap.Insert(p.PriorityVal, p);
            p = new Priority(Priority.PriorityNames.PRODUCE, 9);
            priorityheap.Insert(p.PriorityVal, p);
        }

        /// <summary>
        /// Each call builds a new state with its own heap and the constructor's limits. Values
        /// changed through the setters on one instance therefore do not carry over to the next.
        /// </summary>
        public static PrepairWarState GetInstance(int id)
        {
            return new PrepairWarState(id);
        }

        public override void Enter()
        {
            // The knowledge-base reset is skipped when no player sits at ownerID.
            if (modInitiate.players[ownerID] != null)
            {
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();
            }
            Console.WriteLine("Entering PrepairWar state for " + modInitiate.players[ownerID].Name);
        }

        public override void Exit()
        {
            

        }

        public override void Execute()
        {
            
        }

        public override BinaryHeap GetPriorityHeap()
        {
            // Callers get the clone rather than the stored field, so this state's own heap
            // reference is never handed out.
            return priorityheap.Clone();
        }

        #region IState Members


        public override int MaxColonyShips
        {
            get { return maxColonyShips; }
            set { maxColonyShips = value; }
        }

        public override int MaxScoutShips
        {
            get { return maxScoutShips; }
            set { maxScoutShips = value; }
        }

        public override int MaxDefenceFleets
        {
            get { return maxDefenceFleets; }
            set { maxDefenceFleets = value; }
        }

        public override int MaxAttackFleets
        {
            get { return maxAttackFleets; }
            set { maxAttackFleets = value; }
        }

        public override int MaxInvasionFleets
        {
            get { return maxInvasionFleets; }
            set { maxInvasionFleets = value; }
        }

        public override float PlanetThreshold
        {
            get
            {
                return planetThreshold;
            }
            set
            {
                planetThreshold = value;
            }
        }

        public override int MaxPlanets
        {
            // A fresh random offset is added on every read, so two reads can differ. With
            // maxPlanets at 6, a draw of 2 gives 8. The setter stores the base value without any
            // offset.
            get { return maxPlanets + modInitiate.Random.Next(3); }
            set { maxPlanets = value; }
        }

        public override int MaxSciences
        {
            get { return maxSciences; }
            set { maxSciences = value; }
        }

        #endregion

        #region IState Members

        public override float CreditsScience
        {
            get { return creditsScience; }
        }

        public override float CreditsUpkeep
        {
            get { return creditsUpkeep; }
        }

        public override float MineralsShipConstruction
        {
            get { return mineralsShipConstruction; }
        }

        public override float MineralsShipUpgrades
        {
            get { return mineralsShipUpgrades; }
        }

        public override float MineralsImprovements
        {
            get { return mineralsImprovements; }
        }

        public override float MineralsDiplomacy
        {
            get { return mineralsDiplomacy; }
        }
	
	    #endregion
    }
}
