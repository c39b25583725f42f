using System;
using LostEmpire.NewStarmapStuff;
using LostEmpire.AI.Strategies;

namespace LostEmpire.AI.StateMachine.States
{
    /// <summary>
    /// Strategy state of a peaceful player who plays for the research victory (HighLevelAI) or
    /// whose neighbours leave it alone (DiplomacyAI): most credits into science, many sciences at
    /// once, exploring and colonizing before fleets.
    /// </summary>
    public sealed class ScientificState : IState
    {
        private BinaryHeap priorityheap;
        private int maxColonyShips, maxScoutShips,
               maxDefenceFleets, maxAttackFleets, maxInvasionFleets,
               maxPlanets, maxSciences;
        private float planetThreshold;

        private int ownerID = -1;
        /// <summary>
        /// Credits: science 2/3, upkeep 1/3. Minerals: mostly improvements and diplomacy.
        /// </summary>
        private float creditsScience = 0.66666667f, creditsUpkeep = 0.33333333f, mineralsShipConstruction = 0.2f,
                      mineralsShipUpgrades = 0.1f, mineralsImprovements = 0.4f, mineralsDiplomacy = 0.3f;

        #region ctor & startup
        public ScientificState(int id)
        {
            this.ownerID = id;
            maxColonyShips = 3;
            maxScoutShips = 2;
            planetThreshold = 200;

            maxPlanets = 5;
            maxSciences = 12;

            maxDefenceFleets = 3;
            maxAttackFleets = 0;
            maxInvasionFleets = 0;

            priorityheap = new BinaryHeap();
            Priority p = new Priority(Priority.PriorityNames.EXPLORATION, 8);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.COLONIZATION, 7);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.ECONOMY, 6);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.DEFENCE, 5);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.PATROL, 4);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.REPAIR, 3);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.ATTACK, 1);
            priorityheap.Insert(p.PriorityVal, p);
        }

        public static ScientificState GetInstance(int id)
        {
            return new ScientificState(id);
        }

        #endregion

        public override void Enter()
        {
            if (modInitiate.players[ownerID] != null)
            {
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();
                Console.WriteLine("Entering scientific state for " + modInitiate.players[ownerID].Name);
            }
        }

        public override void Exit()
        { }

        public override void Execute()
        { }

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
            get { return planetThreshold; }
            set { planetThreshold = value; }
        }
        public override int MaxPlanets
        {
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
