/*
 * AI state that gives one player fixed limits and budget fractions: caps on colony and scout ships
 * and on fleets, a planet threshold and count, a science cap, and set credit and mineral splits.
 * The constructor fills a priority heap once with six weighted priorities, and GetPriorityHeap
 * returns a clone of it on each call. Enter finds the owner in modInitiate.players by ownerID and
 * resets that player's knowledge-base state parameters. Exit and Execute do nothing.
 */
namespace LostEmpire.AI.StateMachine.States
{
using System;
    public sealed class DefenciveState : IState
    {
        /// <summary>
        /// Keyed by each Priority's PriorityVal; in this state DEFENCE (9) and PATROL (8) weigh
        /// most and EXPLORATION (1) weighs least.
        /// </summary>
        private NewStarmapStuff.BinaryHeap priorityheap;
        int     maxColonyShips;
        int     maxScoutShips;
        int     maxDefenceFleets;
        int     maxAttackFleets;
        int     maxInvasionFleets;
        float   planetThreshold;
        int     maxPlanets;
        int     maxSciences;
        /// <summary>
        /// Index of the owning player in modInitiate.players; it is -1 only until the constructor
        /// assigns it.
        /// </summary>
        int ownerID = -1;

        /// <summary>
        /// The two credit fractions add up to 1.0 (0.4 + 0.6).
        /// </summary>
        float creditsScience = 0.4f;
        float creditsUpkeep = 0.6f;
        /// <summary>
        /// The four mineral fractions are ninths (1/9, 2/9, 4/9 and 3/9) and sum to 1, so
        /// improvements get the largest share.
        /// </summary>
        float mineralsShipConstruction = 0.11111111f;
        float mineralsShipUpgrades = 0.22222222f;
        float mineralsImprovements = 0.44444445f;
        float mineralsDiplomacy = 0.33333334f;

        //--------------------------------------------------------------------------------
        // Constructor.

        public DefenciveState(int id)
        {
            this.ownerID = id;
            this.maxColonyShips = 2;
            this.maxScoutShips = 2;
            this.planetThreshold = 250;
            this.maxPlanets = 6;
            this.maxSciences = 7;

            // No attack or invasion fleets are allowed, while up to five defence fleets are.
            this.maxAttackFleets = 0;
            this.maxDefenceFleets = 5;
            this.maxInvasionFleets = 0;

            this.priorityheap = new NewStarmapStuff.BinaryHeap();
            AI.Strategies.Priority p;
            p = new LostEmpire.AI.Strategies.Priority(LostEmpire.AI.Strategies.Priority.PriorityNames.COLONIZATION, 3f);
            // Each priority is inserted keyed by its own PriorityVal, read back from the Priority
            // just built.
            this.priorityheap.Insert(p.PriorityVal, p);
            p = new LostEmpire.AI.Strategies.Priority(LostEmpire.AI.Strategies.Priority.PriorityNames.EXPLORATION, 1f);
            this.priorityheap.Insert(p.PriorityVal, p);
            p = new LostEmpire.AI.Strategies.Priority(LostEmpire.AI.Strategies.Priority.PriorityNames.DEFENCE, 9f);
            this.priorityheap.Insert(p.PriorityVal, p);
            p = new LostEmpire.AI.Strategies.Priority(LostEmpire.AI.Strategies.Priority.PriorityNames.PATROL, 8f);
            this.priorityheap.Insert(p.PriorityVal, p);
            p = new LostEmpire.AI.Strategies.Priority(LostEmpire.AI.Strategies.Priority.PriorityNames.REPAIR, 5f);
            this.priorityheap.Insert(p.PriorityVal, p);
            p = new LostEmpire.AI.Strategies.Priority(LostEmpire.AI.Strategies.Priority.PriorityNames.ATTACK, 4f);
            this.priorityheap.Insert(p.PriorityVal, p);
        }

        static DefenciveState()
        {
        }

        /// <summary>
        /// Builds a new state on every call rather than returning a shared instance, so each caller
        /// gets its own fields and heap.
        /// </summary>
        public static DefenciveState GetInstance(int id)
        {
            return new DefenciveState(id);
        }

        public override void Enter()
        {
            // An empty player slot skips both the reset and the log line.
            if (modInitiate.players[ownerID] != null)
            {
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();
                Console.WriteLine("Entering defencive state for " + modInitiate.players[this.ownerID].Name);
            }
        }

        public override void Exit()
        {
        }

        public override void Execute()
        {
        }
        public override NewStarmapStuff.BinaryHeap GetPriorityHeap()
        {
            // Returns the heap's Clone() rather than the field, so callers never receive the
            // stored heap object itself.
            return this.priorityheap.Clone();
        }

        public override int MaxColonyShips
        {
            get
            {
                return maxColonyShips;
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
                return maxScoutShips;
            }
            set
            {
                this.maxScoutShips = value;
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
                this.maxDefenceFleets = value;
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
                this.maxAttackFleets = value;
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
                this.maxInvasionFleets = value;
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
                this.planetThreshold = value;
            }
        }

        public override int MaxPlanets
        {
            get
            {
                // Each read adds modInitiate.Random.Next(3) to the stored base, so two reads can
                // differ; the setter stores the base without that addition.
                return maxPlanets + modInitiate.Random.Next(3);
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
                return maxSciences;
            }
            set
            {
                this.maxSciences = value;
            }
        }

        /// <summary>
        /// The budget fractions have getters only, so they keep their field values for the whole
        /// life of the object.
        /// </summary>
        public override float CreditsScience
        {
            get
            {
                return creditsScience;
            }
        }

        public override float CreditsUpkeep
        {
            get
            {
                return creditsUpkeep;
            }
        }

        public override float MineralsShipConstruction
        {
            get
            {
                return mineralsShipConstruction;
            }
        }

        public override float MineralsShipUpgrades
        {
            get
            {
                return mineralsShipUpgrades;
            }
        }

        public override float MineralsImprovements
        {
            get
            {
                return mineralsImprovements;
            }
        }

        public override float MineralsDiplomacy
        {
            get
            {
                return mineralsDiplomacy;
            }
        }

    }
}
