/*
 * Holds the AI tuning for one player in production mode: fleet and colony caps, a planet
 * threshold, fixed credit and mineral shares, and a heap of seven strategy priorities. The
 * constructor fills all of these, and GetInstance only wraps it. Enter looks up the owner in
 * modInitiate.players by the id given to the constructor and resets that player's knowledge-base
 * state parameters, while Exit and Execute do nothing. Callers read the caps and shares through
 * the overridden properties and take a cloned priority heap from GetPriorityHeap.
 */
using System;
using LostEmpire.AI.Strategies;

namespace LostEmpire.AI.StateMachine.States
{
    public sealed class ProductionState : IState
    {
        /// <summary>
        /// Index into modInitiate.players used by Enter; the constructor always replaces the -1
        /// default.
        /// </summary>
        private int ownerID = -1;
        /// <summary>
        /// The credit shares are 1/3 for science and 2/3 for upkeep, adding up to 1. The mineral
        /// values also add up to 1.
        /// </summary>
        private float creditsScience = 0.33333333f;
        private float creditsUpkeep = 0.66666667f;
        private float mineralsShipConstruction = 0.5f;
        private float mineralsShipUpgrades = 0.2f;
        private float mineralsImprovements = 0.2f;
        private float mineralsDiplomacy = 0.1f;

        public ProductionState(int id)
        {
            ownerID = id;

            // ProductionState Initial State variable declarations
            maxColonyShips = 3;
            maxScoutShips = 2;
            planetThreshold = 200f;
            maxPlanets = 4;
            maxSciences = 10;
            maxDefenceFleets = 4;
            maxAttackFleets = 0;
            maxInvasionFleets = 0;

            // ProductionState Initial Strategies Priorities Heap
            priorityheap = new LostEmpire.NewStarmapStuff.BinaryHeap();
            Priority tmpPriority = new Priority(Priority.PriorityNames.COLONIZATION, 3f);
            priorityheap.Insert((IComparable)tmpPriority.PriorityVal, tmpPriority);

            tmpPriority = new Priority(Priority.PriorityNames.EXPLORATION, 4f);
            priorityheap.Insert((IComparable)tmpPriority.PriorityVal, tmpPriority);

            tmpPriority = new Priority(Priority.PriorityNames.DEFENCE, 5f);
            priorityheap.Insert((IComparable)tmpPriority.PriorityVal, tmpPriority);

            tmpPriority = new Priority(Priority.PriorityNames.PATROL, 7f);
            priorityheap.Insert((IComparable)tmpPriority.PriorityVal, tmpPriority);

            tmpPriority = new Priority(Priority.PriorityNames.REPAIR, 6f);
            priorityheap.Insert((IComparable)tmpPriority.PriorityVal, tmpPriority);

            tmpPriority = new Priority(Priority.PriorityNames.ATTACK, 2f);
            priorityheap.Insert((IComparable)tmpPriority.PriorityVal, tmpPriority);

            tmpPriority = new Priority(Priority.PriorityNames.PRODUCE, 9f);
            priorityheap.Insert((IComparable)tmpPriority.PriorityVal, tmpPriority);

        }

        /// <summary>
        /// Builds a new instance on every call, so no two callers share fields or a heap through
        /// it.
        /// </summary>
        public static ProductionState GetInstance(int id) { return new ProductionState(id); }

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
            // Skips the reset when the owner's slot in modInitiate.players holds null.
            if (modInitiate.players[ownerID] != null)
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();

        }

        public override void Exit() { }

        public override void Execute() { }

        public override LostEmpire.NewStarmapStuff.BinaryHeap GetPriorityHeap()
        {        
             // Hands out the result of Clone rather than the stored heap, so the heap built in the
             // constructor is not the object callers receive.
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
                // Adds modInitiate.Random.Next(3) on each read, so the setter stores only a base;
                // with System.Random that adds 0 to 2, so the base of 4 reads as 4, 5 or 6, and
                // two reads may differ.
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

        /// <summary>
        /// The six share getters have no setters, so the shares set in the field initialisers hold
        /// for the whole life of the state.
        /// </summary>
        public override float CreditsScience { get { return creditsScience; } }          

        public override float CreditsUpkeep { get { return creditsUpkeep; } }
  
        public override float MineralsShipConstruction { get { return mineralsShipConstruction; } }

        public override float MineralsShipUpgrades { get { return mineralsShipUpgrades; } }

        public override float MineralsImprovements { get { return mineralsImprovements; } }
        
        public override float MineralsDiplomacy { get { return mineralsDiplomacy; } }
        #endregion GlobalStateGetter/Setter
    }
}
