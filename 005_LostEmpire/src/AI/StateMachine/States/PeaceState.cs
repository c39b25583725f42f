/*
 * An AI state for peaceful play whose constructor sets a planet threshold, caps on colony and
 * scout ships, a planet count and a science count. It leaves the fleet limits at zero and the
 * priority heap empty. Enter, Exit and Execute are empty, so the state only supplies numbers that
 * callers read through the IState properties. MaxPlanets is the one property that is not a plain
 * field read, because it adds a random amount on each access.
 */
using System;
using LostEmpire.NewStarmapStuff;

namespace LostEmpire.AI.StateMachine.States
{
    public sealed class PeaceState : IState
    {
        //member variables.
        private int ownerID = -1;
        /// <summary>
        /// Created empty in the constructor and never filled here, so GetPriorityHeap gives callers
        /// whatever Clone returns for an empty heap.
        /// </summary>
        BinaryHeap priorityheap;
        private int maxScoutShips;
        private int maxColonyShips;
        private int maxDefenceFleets;
        private int maxAttackFleets;
        private int maxInvasionFleets;
        private float planetThreshold;
        private int maxPlanets;
        private int maxSciences;
        private float mineralsShipUpgrades;
        /// <summary>
        /// Of the six spending shares, only creditsScience and mineralsImprovements get an initial
        /// value; the other four are never assigned and read as 0.
        /// </summary>
        private float creditsScience = 0.11111111f;
        private float creditsUpkeep;
        private float mineralsShipConstruction;
        private float mineralsImprovements = 0.22222222f;
        private float mineralsDiplomacy;

        /// <summary>
        /// Creates a new peace state for the given player
        /// </summary>
        /// <param name="id">the owner id</param>
        /// <returns>the new state</returns>
        public static PeaceState GetInstance(int id) { return new PeaceState(id); }

        /// <summary>
        /// The id is stored in ownerID, and the limits below replace the zero defaults, while the
        /// defence, attack and invasion fleet limits stay at 0.
        /// </summary>
        public PeaceState(int id)
        {
            //set the owner.id
            ownerID = id;

            //set starting values.
            planetThreshold = 125;
            maxColonyShips = 3;
            maxScoutShips = 2;
            maxPlanets = 5;
            maxSciences = 7;
            priorityheap = new BinaryHeap();
        }

        #region Statemachine implementation
        /// <summary>
        /// Initiation
        /// </summary>
        public override void Enter()
        {

        }

        /// <summary>
        /// Exit
        /// </summary>
        public override void Exit()
        {

        }

        /// <summary>
        /// Execute.
        /// </summary>
        public override void Execute()
        {
           

        }
        
        #endregion

        public override BinaryHeap GetPriorityHeap()
        {
            // Returns the result of Clone, so the priorityheap field itself is never handed to
            // callers.
            return this.priorityheap.Clone();;
        }

        //Good manners dictate that I keep delegation.
        //it also allows for easy maintenance.
        #region delegated properties.

        public override int MaxScoutShips
        {
            get
            {
                return this.maxScoutShips;
            }
            set
            {
                this.maxScoutShips = value;
            }
        }
        
        public override int MaxColonyShips
        {
            get
            {
                 return this.maxColonyShips;
            }
            set
            {
                this.maxColonyShips = value;
            }
        }

        public override int MaxDefenceFleets
        {
            get
            {
                 return this.maxDefenceFleets;
            }
            set
            {
                this.maxDefenceFleets = value;
            }
        }

        public override int MaxAttackFleets
        {
            get
            {
                 return this.maxAttackFleets;
            }
            set
            {
                this.maxAttackFleets = value;
            }
        }

        public override int MaxInvasionFleets
        {
            get
            {
                 return this.maxInvasionFleets;
            }
            set
            {
                this.maxInvasionFleets = value;
            }
        }

        public override float PlanetThreshold
        {
            get
            {
                 return this.planetThreshold;
            }
            set
            {
                this.planetThreshold = value;
            }
        }

        public override int MaxPlanets
        {
            get
            {
                // This value is re-rolled on every read, so two reads in a row can disagree. If
                // modInitiate.Random is a System.Random, Next(3) adds 0, 1 or 2, which gives 5 to
                // 7 with the constructor's maxPlanets of 5. A caller that needs one stable value
                // should read it once and keep it.
                return this.maxPlanets + modInitiate.Random.Next(3) ;
            }
            set
            {
                // The setter stores only the base value; the random addition is applied on top at
                // each read and is never stored.
                this.maxPlanets = value;
            }
        }

        public override int MaxSciences
        {
            get
            {
                 return this.maxSciences;
            }
            set
            {
                this.maxSciences = value;
            }
        }

        public override float MineralsShipUpgrades
        {
            // This property is read-only and its field is never assigned in this class, so it
            // always returns 0.
            get
            {
                return this.mineralsShipUpgrades;
            }
        }

        public override float CreditsScience
        {
            get { return this.creditsScience; }
        }

        public override float CreditsUpkeep
        {
            get { return this.creditsUpkeep; }
        }

        public override float MineralsShipConstruction
        {
            get { return this.mineralsShipConstruction; }
        }

        public override float MineralsImprovements
        {
            get { return this.mineralsImprovements; }
        }

        public override float MineralsDiplomacy
        {
            get { return this.mineralsDiplomacy; }
        }
        #endregion
    }
}
