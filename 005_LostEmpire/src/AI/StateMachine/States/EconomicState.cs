/*
 * Supplies the limits, budget shares and priority heap for the economic build-up state. The
 * constructor fixes ship, fleet, planet and science caps, a planet threshold of 200 and seven
 * weighted priorities, all exposed through the overridden IState members; Execute and Exit do
 * nothing. Enter asks the owner's KnowledgeBase to reset its state parameters, skipping the call
 * when no player is stored at ownerID. Only defence fleets get a nonzero cap here, since attack
 * and invasion caps are 0.
 */
using System;
using LostEmpire.NewStarmapStuff;
using LostEmpire.GameLogic;
using LostEmpire.AI.Strategies;
using LostEmpire.AI.Goals;

namespace LostEmpire.AI.StateMachine.States
{
    // EconomicState sets the limits, budget shares and priorities used while building up the economy.

    public sealed class EconomicState : IState
    {
        /// <summary>
        /// Filled once in the constructor; every Priority is inserted keyed by its own PriorityVal.
        /// </summary>
        private BinaryHeap priorityheap;
        private int maxColonyShips, maxScoutShips,
               maxDefenceFleets, maxAttackFleets, maxInvasionFleets,
               maxPlanets, maxSciences;
        private float planetThreshold;

        /// <summary>
        /// Index into modInitiate.players used by Enter.
        /// </summary>
        private int ownerID = -1;
        /// <summary>
        /// Fractions of income: a third of credits to science and half to upkeep; minerals split
        /// 0.3, 0.1, 0.3 and 0.2. These have getters only, so they are fixed for each instance.
        /// </summary>
        private float creditsScience = 0.33333334f, creditsUpkeep = 0.5f, mineralsShipConstruction = 0.3f,
                      mineralsShipUpgrades = 0.1f, mineralsImprovements = 0.3f, mineralsDiplomacy = 0.2f;

        #region ctor & startup
        public EconomicState(int id)
        {
            this.ownerID = id;
            maxColonyShips = 3;
            maxScoutShips = 2;
           planetThreshold = 200;

            
            maxPlanets = 4;
            maxSciences = 5;

            maxDefenceFleets = 4;
            maxAttackFleets = 0;
            maxInvasionFleets = 0;

            priorityheap = new BinaryHeap();
            // Weights set here: EXPLORATION 9, COLONIZATION 7, ATTACK 6, REPAIR 5, PRODUCE 4,
            // PATROL 3, ECONOMY 1; the order they come out in depends on BinaryHeap.
            Priority p = new Priority(Priority.PriorityNames.COLONIZATION, 7);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.EXPLORATION, 9);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.PATROL, 3);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.REPAIR, 5);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.ATTACK, 6);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.PRODUCE, 4);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.ECONOMY, 1);
            priorityheap.Insert(p.PriorityVal, p);
        }

        /// <summary>
        /// Builds a new state on every call, so values changed through setters on one instance do
        /// not carry over to the next.
        /// </summary>
        public static EconomicState GetInstance(int id)
        {
            return new EconomicState(id); ;
        }

        #endregion

        public override void Enter()  
        {
            if(modInitiate.players[ownerID] != null)
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();
        }

        public override void Exit()
        { }

        public override void Execute()
        { 
        }

        /// <summary>
        /// Returns a copy of the priority heap for the state
        /// </summary>
        public override BinaryHeap GetPriorityHeap()
        {
            return priorityheap.Clone();
        }

        #region Properties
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
            get { return planetThreshold;  }
            set { planetThreshold = value; }
        }
        public override int MaxPlanets
        {
            // Random.Next(3) adds 0, 1 or 2 on each read, so the base of 4 yields 4, 5 or 6 and
            // two reads in a row can differ.
            get { return maxPlanets + modInitiate.Random.Next(3); }
            set { maxPlanets = value; }
        }
        public override int MaxSciences
        {
            get { return maxSciences; }
            set { maxSciences = value; }
        }
        public override float CreditsScience
        {
            get {return creditsScience; }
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
