/*
 * Holds one computer player's settings for research: the constructor fixes fleet, ship, planet and
 * science limits, the planet threshold and a heap of seven ranked priorities. Other AI code reads
 * the limits through the overridden properties and takes a copy of the heap from GetPriorityHeap.
 * Enter clears the owning player's state parameters in its knowledge base each time the state is
 * entered, while Execute and Exit do nothing.
 */
using System;
using LostEmpire.NewStarmapStuff;
using LostEmpire.GameLogic;
using LostEmpire.AI.Strategies;
using LostEmpire.AI.Goals;

namespace LostEmpire.AI.StateMachine.States
{
    // AgressiveState sets the limits, budget shares and priorities used while the player is ready to attack a weaker neighbour.

    public sealed class AgressiveState : IState
    {
        /// <summary>
        /// Filled once in the constructor. No member of this class inserts into it or removes from
        /// it afterwards, so every call to GetPriorityHeap starts from the same seven entries.
        /// </summary>
        private BinaryHeap priorityheap;
        private int maxColonyShips, maxScoutShips,
               maxDefenceFleets, maxAttackFleets, maxInvasionFleets,
               maxPlanets, maxSciences;
        private float planetThreshold;

        /// <summary>
        /// Index of the owning player in modInitiate.players; the constructor always replaces the
        /// -1.
        /// </summary>
        private int ownerID = -1;
        /// <summary>
        /// Credits shares: science 0.2, upkeep 0.7. Mineral shares: construction 0.5, upgrades 0.2,
        /// improvements 0.1, diplomacy 0.1.
        /// </summary>
        private float creditsScience = 0.2f, creditsUpkeep = 0.7f, mineralsShipConstruction = 0.5f,
                      mineralsShipUpgrades = 0.2f, mineralsImprovements = 0.1f, mineralsDiplomacy = 0.1f;

        #region ctor & startup
        /// <summary>
        /// Sets the attack limits: up to 4 attack and 2 invasion fleets, 2 defence fleets, and a
        /// lower planet threshold (125) as in war mode.
        /// </summary>
        public AgressiveState(int id)
        {
            this.ownerID = id;
            maxColonyShips = 1;
            maxScoutShips = 1;
           planetThreshold = 125;

            
            maxPlanets = 2;
            maxSciences = 3;

            maxDefenceFleets = 2;
            // Attack fleets get the highest fleet limit here, twice the defence and invasion
            // limits.
            maxAttackFleets = 4;
            maxInvasionFleets = 2;

            // Each Priority is inserted with its own PriorityVal as the key. Attack (10) and
            // production (9) rank well above repair (6), patrol (5), exploration (4), colonization
            // (3) and economy (1), and the order of the inserts below does not follow that
            // ranking.
            priorityheap = new BinaryHeap();
            Priority p = new Priority(Priority.PriorityNames.COLONIZATION, 3);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.EXPLORATION, 4);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.PATROL, 5);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.REPAIR, 6);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.ATTACK, 10);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.PRODUCE, 9);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.ECONOMY, 1);
            priorityheap.Insert(p.PriorityVal, p);
        }

        /// <summary>
        /// Makes a new state on every call rather than returning a shared one, so limits changed
        /// through the setters stay on that player's own object.
        /// </summary>
        public static AgressiveState GetInstance(int id)
        {
            return new AgressiveState(id); ;
        }

        #endregion

        public override void Enter()  
        {
            // A null entry for the owner skips the reset rather than failing.
            if(modInitiate.players[ownerID] != null)
                modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();
        }

        /// <summary>
        /// Leaving this state undoes nothing that Enter did.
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
            // The field itself is never handed out, only what Clone returns.
            return priorityheap.Clone();
        }

        #region Properties
        /// <summary>
        /// The limit setters let other code raise or lower a limit on this object after
        /// construction. The budget shares below have getters only, so they keep the values set on
        /// their fields.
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
        /// The two credit shares add up to 0.9, and the four mineral shares also add up to 0.9.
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
