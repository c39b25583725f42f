/*
 * Holds fixed AI tuning for a player in the multiple-war state. The values are caps on ships,
 * planets and sciences, budget fractions, and a heap of seven weighted goals. The constructor sets
 * the base caps and fills the heap. Enter resets the player's knowledge-base state parameters and
 * logs the change. Execute and Exit do nothing. Other AI code reads the tuning through the
 * overridden properties and gets its goals from GetPriorityHeap.
 */
using System;
using LostEmpire.AI.FuzzyLogic;
using LostEmpire.AI.Strategies;
using LostEmpire.NewStarmapStuff;
using LostEmpire.GameLogic;

namespace LostEmpire.AI.StateMachine.States
{
    /// <summary>
    /// Exposes one player's war-time limits and goal priorities to the state machine through IState
    /// overrides.
    /// </summary>
    public sealed class MultipleWarState : IState
    {
        static MultipleWarState()
        {
        }

        /// <summary>
        /// Filled once in the constructor and never changed here; GetPriorityHeap hands out the
        /// result of Clone rather than this instance.
        /// </summary>
        BinaryHeap priorityheap;

        /// <summary>
        /// Stays -1 until the constructor stores the player's index; the index is used to look up
        /// modInitiate.players.
        /// </summary>
        int ownerID = -1;
        int maxColonyShips;
        int maxScoutShips;
        /// <summary>
        /// The three fleet caps are not assigned in the constructor, so they read 0 unless set
        /// through their properties.
        /// </summary>
        int maxDefenceFleets;
        int maxAttackFleets;
        int maxInvasionFleets;
        float planetThreshold;
        int maxPlanets;
        int maxSciences;
        //Percentage for science credits to be used
        float creditsScience = 0.111111111F;
        float creditsUpkeep;

        float mineralsShipConstruction;
        float mineralsShipUpgrades;
        float mineralsImprovements = 0.222222222F;
        float mineralsDiplomacy;

        public MultipleWarState(int id)
        {
            ownerID = id;
            maxColonyShips = 2;
            maxScoutShips = 4;
            planetThreshold = 500;
            maxPlanets = 7;
            maxSciences = 5;
            priorityheap = new BinaryHeap();
            // Priority for expansion!
            Priority p = new Priority(Priority.PriorityNames.COLONIZATION, 3);
            // Each goal is keyed in the heap by its PriorityVal; across the seven inserts the
            // values run from 2 (ATTACK) to 10 (PRODUCE).
            priorityheap.Insert(p.PriorityVal, p);

            // priority of exploration!
            p = new Priority(Priority.PriorityNames.EXPLORATION, 4);
            priorityheap.Insert(p.PriorityVal, p);

            // Priority to defend!
            p = new Priority(Priority.PriorityNames.DEFENCE, 5);
            priorityheap.Insert(p.PriorityVal, p);

            // Priority to patrol!
            p = new Priority(Priority.PriorityNames.PATROL, 7);
            priorityheap.Insert(p.PriorityVal, p);

            // Priority to repair ships
            p = new Priority(Priority.PriorityNames.REPAIR, 6);
            priorityheap.Insert(p.PriorityVal, p);

            // Priority to attack your enemies
            p = new Priority(Priority.PriorityNames.ATTACK, 2);
            priorityheap.Insert(p.PriorityVal, p);

            // Priority to build shit
            p = new Priority(Priority.PriorityNames.PRODUCE, 10);
            priorityheap.Insert(p.PriorityVal, p);
        }
        #region IAIState<Player> Members

        /// <summary>
        /// Each call builds a new state with its own heap, so two callers never share an instance.
        /// </summary>
        public static MultipleWarState GetInstance(int id)
        {
            return new MultipleWarState(id);
        }

        public override void Enter()
        {
            // The player slot may be null; only a present player has its knowledge base reset and
            // the entry logged.
            if (modInitiate.players[ownerID] != null)
            {
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();
                Console.WriteLine("Entering multiple war state for " + modInitiate.players[ownerID].Name);
            }
        }

        public override void Exit()
        {
        }

        public override void Execute()
        {
        }

        public override BinaryHeap GetPriorityHeap()
        {
            return priorityheap.Clone();
        }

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
            get { return planetThreshold; }
            set { planetThreshold = value; }
        }

        public override int MaxPlanets
        {
            // A random offset is added on every read, so two reads can differ; the setter changes
            // only the base. With the default base of 7 and a System.Random-style Next(0, 3), a
            // read gives 7, 8 or 9.
            get { return maxPlanets + (modInitiate.Random.Next(0, 3)); }
            set { maxPlanets = value; }
        }

        public override int MaxSciences
        {
            get { return maxSciences; }
            set { maxSciences = value; }
        }

        public override float CreditsScience
        {
            // Read-only: this fraction can only change by editing the field initialiser.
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
