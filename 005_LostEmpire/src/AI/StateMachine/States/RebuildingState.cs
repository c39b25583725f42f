/*
 * Holds the AI tuning for one player while rebuilding, in the same shape as the production state:
 * caps, a planet threshold, credit and mineral shares, and a strategy priority heap. The
 * constructor sets the caps and seeds the heap with COLONIZATION alone, at value 1. Enter resets
 * the owner's knowledge-base state parameters and writes a console line naming the player, while
 * Exit and Execute do nothing. GetPriorityHeap hands callers a clone of the heap.
 */
using System;
using LostEmpire.AI.Strategies;

namespace LostEmpire.AI.StateMachine.States
{
    public sealed class RebuildingState : IState
    {
        /// <summary>
        /// Set by the constructor and used by Enter as the index into modInitiate.players.
        /// </summary>
        private int ownerID = -1;
        private float creditsScience = 0.111111111111111f;
        /// <summary>
        /// mineralsShipUpgrades, creditsUpkeep, mineralsShipConstruction and mineralsDiplomacy are
        /// never assigned in this class, so their getters return the float default 0; only the
        /// science and improvement shares are non-zero.
        /// </summary>
        private float mineralsShipUpgrades;
        private float creditsUpkeep;
        private float mineralsShipConstruction;
        private float mineralsImprovements = 0.222222222222222f;
        private float mineralsDiplomacy;

        public RebuildingState(int id)
        {
            ownerID = id;

            // RebuildingState Initial State variable declarations
            maxColonyShips = 4;
            maxScoutShips = 2;
            planetThreshold = 100f;
            maxPlanets = 5;
            maxSciences = 5;
            maxAttackFleets = 0;
            maxDefenceFleets = 5;
            maxInvasionFleets = 0;

            // RebuildingState Initial Strategies Priorities Heap
            priorityheap = new LostEmpire.NewStarmapStuff.BinaryHeap();
            // The only entry in this state's heap, so GetPriorityHeap clones a heap holding this
            // one priority.
            Priority tmpPriority = new Priority(Priority.PriorityNames.COLONIZATION, 1f);
            priorityheap.Insert((IComparable)tmpPriority.PriorityVal, tmpPriority);
        }

        /// <summary>
        /// Builds a new instance per call; nothing is cached or shared between callers.
        /// </summary>
        public static RebuildingState GetInstance(int id) { return new RebuildingState(id); }

        private LostEmpire.NewStarmapStuff.BinaryHeap priorityheap;

        #region Global State Variables's Initialization
        private int maxColonyShips;
        private int maxScoutShips;
        private int maxDefenceFleets;
        private int maxAttackFleets;
        private int maxInvasionFleets;
        private float planetThreshold;
        private int maxPlanets;
        private int maxSciences;
        #endregion


        public override void Enter()
        { 
            // Both the reset and the console line are skipped when no player sits at ownerID.
            if (modInitiate.players[ownerID] != null)
            {
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();

                System.Console.WriteLine("Entering rebuilding state for " + modInitiate.players[ownerID].Name);
            }
        }

        public override void Exit() { }

        public override void Execute() { }

        public override LostEmpire.NewStarmapStuff.BinaryHeap GetPriorityHeap()
        {        
            return priorityheap.Clone();
        }


        #region GlobalStateGetter/Setter
        public override int MaxColonyShips
        {
            get
            {
                return maxColonyShips;
            }
            set
            {
                maxColonyShips = value;
            }
        }

        public override int MaxScoutShips
        {
            get
            {
                return maxScoutShips;
            }
            set
            {
                maxScoutShips = value;
            }
        }

        public override int MaxDefenceFleets
        {
            get
            {
                return maxDefenceFleets;
            }
            set
            {
                maxDefenceFleets = value;
            }
        }

        public override int MaxAttackFleets
        {
            get
            {
                return maxAttackFleets;
            }
            set
            {
                maxAttackFleets = value;
            }
        }

        public override int MaxInvasionFleets
        {
            get
            {
                return maxInvasionFleets;
            }
            set
            {
                maxInvasionFleets = value;
            }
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
            get
            {
                // Adds modInitiate.Random.Next(3) on each read; with System.Random that is 0 to 2,
                // so the base of 5 reads as 5, 6 or 7 and two reads may differ.
                return maxPlanets+modInitiate.Random.Next(3);
            }
            set
            {
                maxPlanets = value;
            }
        }

        public override int MaxSciences
        {
            get
            {
                return maxSciences;
            }
            set
            {
                maxSciences = value;
            }
        }

        public override float MineralsShipUpgrades { get { return mineralsShipUpgrades; } }
        

        public override float CreditsScience { get { return creditsScience; } }
     

        public override float CreditsUpkeep { get { return creditsUpkeep; } }
        

        public override float MineralsShipConstruction { get { return mineralsShipConstruction; } }
       

        public override float MineralsImprovements { get { return mineralsImprovements; } }
       

        public override float MineralsDiplomacy { get { return mineralsDiplomacy; } }
        

        #endregion GlobalStateGetter/Setter
    }
}
