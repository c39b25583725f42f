/*
 * A passive AI state whose constructor zeroes the colony, scout, planet and science limits and
 * seeds the priority heap with a single colonization entry, and whose Enter, Exit and Execute
 * hooks do nothing. Callers read the limits and spending shares through the IState properties and
 * get the priorities through GetPriorityHeap. The fleet limits and all spending shares are never
 * assigned in this class, so they read as zero until a setter changes them. The spending shares
 * have no setter at all.
 */
using LostEmpire.NewStarmapStuff;
using LostEmpire.AI.Strategies;

namespace LostEmpire.AI.StateMachine.States
{
    public sealed class NoneState : IState
    {
        //member variables.
        private int ownerID = -1;
        /// <summary>
        /// Holds the state's priorities; it is filled once in the constructor and exposed only
        /// through GetPriorityHeap.
        /// </summary>
        BinaryHeap priorityheap;
        private int maxColonyShips;
        private int maxScoutShips;
        private int maxDefenceFleets;
        private int maxAttackFleets;
        private int maxInvasionFleets;
        private float planetThreshold;
        private int maxPlanets;
        private int maxSciences;
        /// <summary>
        /// None of the six spending-share fields is assigned in this class, so each matching
        /// property returns the float default of 0.
        /// </summary>
        private float creditsScience;
        private float creditsUpkeep;
        private float mineralsShipConstruction;
        private float mineralsShipUpgrades;
        private float mineralsImprovements;
        private float mineralsDiplomacy;

        /// <summary>
        /// Builds a new state on each call, so two calls with the same id give separate objects
        /// with separate heaps.
        /// </summary>
        public static NoneState GetInstance(int id) { return new NoneState(id); }

        public NoneState(int id)
        {
            //set the owner.id
            ownerID = id;

            //set starting values.
            maxColonyShips = 0;         //no colony ships, please.
            maxScoutShips = 0;          //no scouts either.
            planetThreshold = 0;        //don't waste resources on something useless!
            maxPlanets = 0;             //no colonization.
            maxSciences = 0;            //no research.
            this.priorityheap = new BinaryHeap(); //Last but not least, our priorities
            // The heap key is read back from the Priority entry rather than passed as the literal
            // 9, so the key and the stored entry cannot drift apart.
            Priority pri =  new Priority(Priority.PriorityNames.COLONIZATION, 9);
            priorityheap.Insert(pri.PriorityVal, pri);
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
            // Hands out what BinaryHeap.Clone returns instead of the priorityheap field, which
            // stays private to this state.
            return this.priorityheap.Clone(); ;
        }

        //Good manners dictate that I keep delegation.
        //it also allows for easy maintenance.
        #region delegated properties.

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

        /// <summary>
        /// The defence, attack and invasion fleet limits are not set in the constructor, so they
        /// start at the int default of 0.
        /// </summary>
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
                // Returns 0 on every read, whatever the setter stored; maxPlanets is written by
                // the setter and the constructor but is not read here.
                return 0;
            }
            set
            {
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

        public override float MineralsShipUpgrades
        {
            get { return this.mineralsShipUpgrades; }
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
