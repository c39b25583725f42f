/*
 * Holds one computer player's settings for attacking: the constructor fixes fleet, ship, planet
 * and science limits, the planet threshold and a heap of seven ranked priorities. Other AI code
 * reads the limits through the overridden properties and takes a copy of the heap from
 * GetPriorityHeap. Enter clears the owning player's state parameters in its knowledge base each
 * time the state is entered, while Execute and Exit do nothing.
 */
using System;
using LostEmpire.NewStarmapStuff;
using LostEmpire.GameLogic;
using LostEmpire.AI.Strategies;
using LostEmpire.AI.Goals;

namespace LostEmpire.AI.StateMachine.States
{
    // ScientificState sets the limits, budget shares and priorities used while the player goes for a science victory.

    public sealed class ScientificState : IState
    {
        /// <summary>
        /// Filled once in the constructor and left untouched by every other member of this class,
        /// so each copy handed out holds the same seven entries.
        /// </summary>
        private BinaryHeap priorityheap;
        private int maxColonyShips, maxScoutShips,
               maxDefenceFleets, maxAttackFleets, maxInvasionFleets,
               maxPlanets, maxSciences;
        private float planetThreshold;

        /// <summary>
        /// Index of the owning player in modInitiate.players; the constructor always overwrites the
        /// -1.
        /// </summary>
        private int ownerID = -1;
        /// <summary>
        /// Credits shares: science 0.6, upkeep 0.3. Mineral shares: construction 0.2, upgrades 0.1,
        /// improvements 0.4, diplomacy 0.2.
        /// </summary>
        private float creditsScience = 0.6f, creditsUpkeep = 0.3f, mineralsShipConstruction = 0.2f,
                      mineralsShipUpgrades = 0.1f, mineralsImprovements = 0.4f, mineralsDiplomacy = 0.2f;

        #region ctor & startup
        /// <summary>
        /// Sets the research limits: no attack or invasion fleets, up to 3 defence fleets, more
        /// sciences at once (8) and the economy's planet threshold (200).
        /// </summary>
        public ScientificState(int id)
        {
            this.ownerID = id;
            maxColonyShips = 2;
            maxScoutShips = 2;
           planetThreshold = 200;

            
            maxPlanets = 3;
            // Eight sciences at once, against the 3 that AgressiveState sets.
            maxSciences = 8;

            maxDefenceFleets = 3;
            // Attack and invasion limits are both 0, and defence (3) is the only fleet limit above
            // zero.
            maxAttackFleets = 0;
            maxInvasionFleets = 0;

            // Each Priority is inserted with its own PriorityVal as the key. Economy (9),
            // exploration (7) and colonization (6) rank above repair (5), patrol (4), production
            // (3) and attack (2), which nearly reverses the ranking in AgressiveState.
            priorityheap = new BinaryHeap();
            Priority p = new Priority(Priority.PriorityNames.COLONIZATION, 6);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.EXPLORATION, 7);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.PATROL, 4);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.REPAIR, 5);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.ATTACK, 2);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.PRODUCE, 3);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.ECONOMY, 9);
            priorityheap.Insert(p.PriorityVal, p);
        }

        /// <summary>
        /// Each call builds a fresh state, so no two players share limits or a heap.
        /// </summary>
        public static ScientificState GetInstance(int id)
        {
            return new ScientificState(id); ;
        }

        #endregion

        public override void Enter()  
        {
            // When the owner's entry is null, the reset is skipped.
            if(modInitiate.players[ownerID] != null)
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();
        }

        /// <summary>
        /// Nothing that Enter set is undone when this state is left.
        /// </summary>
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
            // Callers get only what Clone returns, never the field itself.
            return priorityheap.Clone();
        }

        #region Properties
        /// <summary>
        /// The limits can be changed after construction through these setters. The credit and
        /// mineral shares below cannot, since they have getters only.
        /// </summary>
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
            // Adds 0, 1 or 2 on each read, so the limit differs between calls.
            get { return maxPlanets + modInitiate.Random.Next(3); }
            set { maxPlanets = value; }
        }
        public override int MaxSciences
        {
            get { return maxSciences; }
            set { maxSciences = value; }
        }
        /// <summary>
        /// The credit shares total 0.9, as do the four mineral shares, with improvements taking the
        /// largest mineral share (0.4).
        /// </summary>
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
