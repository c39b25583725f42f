using System;
using LostEmpire.NewStarmapStuff;
using LostEmpire.AI.Strategies;

namespace LostEmpire.AI.StateMachine.States
{
    /// <summary>
    /// Strategy state of a player at war who is the stronger side (DiplomacyAI.CheckWarEffort
    /// switches between it and DefenciveState): attack and invasion fleets, attacking and
    /// intercepting first, minerals into warships.
    /// </summary>
    public sealed class AgressiveState : IState
    {
        private BinaryHeap priorityheap;
        private int maxColonyShips, maxScoutShips,
               maxDefenceFleets, maxAttackFleets, maxInvasionFleets,
               maxPlanets, maxSciences;
        private float planetThreshold;

        private int ownerID = -1;
        /// <summary>
        /// Credits: science 1/5, upkeep 4/5. Minerals: mostly ship construction and upgrades.
        /// </summary>
        private float creditsScience = 0.2f, creditsUpkeep = 0.8f, mineralsShipConstruction = 0.5f,
                      mineralsShipUpgrades = 0.3f, mineralsImprovements = 0.1f, mineralsDiplomacy = 0.1f;

        #region ctor & startup
        public AgressiveState(int id)
        {
            this.ownerID = id;
            maxColonyShips = 1;
            maxScoutShips = 1;
            planetThreshold = 100;

            maxPlanets = 5;
            maxSciences = 5;

            maxDefenceFleets = 2;
            maxAttackFleets = 4;
            maxInvasionFleets = 2;

            priorityheap = new BinaryHeap();
            Priority p = new Priority(Priority.PriorityNames.ATTACK, 9);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.INTERCEPT, 8);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.TRANSPORT, 7);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.PRODUCE, 6);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.DEFENCE, 5);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.REPAIR, 4);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.COLONIZATION, 2);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.EXPLORATION, 1);
            priorityheap.Insert(p.PriorityVal, p);
        }

        public static AgressiveState GetInstance(int id)
        {
            return new AgressiveState(id);
        }

        #endregion

        public override void Enter()
        {
            if (modInitiate.players[ownerID] != null)
            {
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();
                Console.WriteLine("Entering agressive state for " + modInitiate.players[ownerID].Name);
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
