/*
 * Defines one AI state for a player, identified by the id passed to the constructor. It sets fixed
 * caps on ships, fleets, planets and sciences, fixed budget fractions for credits and minerals,
 * and a priority heap seeded with six weighted priorities. Enter resets the owning player's
 * knowledge-base state parameters, while Execute and Exit do nothing. GetPriorityHeap returns the
 * Clone result rather than the stored heap. Except MaxPlanets, the caps read back exactly what was
 * last stored.
 */
using System;
using LostEmpire.NewStarmapStuff;
using LostEmpire.AI.Strategies;
using LostEmpire.GameLogic;

namespace LostEmpire.AI.StateMachine.States
{
    public sealed class ExpandingState: IState
    {
        int ownerID = -1;
        BinaryHeap priorityheap;
        
        int maxColonyShips;
        int maxScoutShips;
        int maxDefenceFleets;
        int maxAttackFleets;
        int maxInvasionFleets;
        float planetThreshold;
        int maxPlanets;
        int maxScienes;

        /// <summary>
        /// Credits split two thirds to science and one third to upkeep, so the two fractions add up
        /// to 1.
        /// </summary>
        float creditsScience = 2.0f / 3.0f;
        float creditsUpkeep = 1.0f / 3.0f;

        /// <summary>
        /// Mineral weights are each divided by 1.4: construction 0.6/1.4 ≈ 0.43, upgrades 0.4/1.4 ≈
        /// 0.29, improvements 0.2/1.4 ≈ 0.14, and diplomacy gets 0.
        /// </summary>
        float mineralsShipConstruction = 0.6f / 1.4f;
        float mineralsShipUpgrades = 0.4f / 1.4f;
        float mineralsImprovements = 0.2f / 1.4f;
        float mineralsDiplomacy = 0.0f / 1.4f; // 0

        public ExpandingState(int id)
        {
            this.ownerID = id;        

            maxColonyShips = 3;
            maxScoutShips = 2;
            maxDefenceFleets = 4;
            maxAttackFleets = 0;
            maxInvasionFleets = 0;
            // Written as 4 × 100, which gives a threshold of 400.
            planetThreshold = 4.0f * 100.0f;
            maxPlanets = 3;
            maxScienes = 7;

            priorityheap = new BinaryHeap();                       
          
            Priority p;          
         
            // Each priority is inserted with its own value as the key: colonization 9, exploration
            // 8, patrol 7, defence 6, repair 5 and attack 1.
            p = new Priority(Priority.PriorityNames.COLONIZATION, 9);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.EXPLORATION, 8);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.DEFENCE, 6);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.PATROL, 7);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.REPAIR, 5);
            priorityheap.Insert(p.PriorityVal, p);

            p = new Priority(Priority.PriorityNames.ATTACK, 1);
            priorityheap.Insert(p.PriorityVal, p);                        
        }

        /// <summary>
        /// Returns a fresh state with freshly seeded heap and caps on every call, so nothing is
        /// shared between callers.
        /// </summary>
        public static ExpandingState GetInstance(int id)
        {           
            return new ExpandingState(id);         
        }
        
        public override void Enter()
        {
            // The null check skips the reset when the player slot for ownerID is empty.
            if (LostEmpire.modInitiate.players[ownerID] != null)
                LostEmpire.modInitiate.players[ownerID].KnowledgeBase.ResetStateParams();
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
            get { return this.maxColonyShips; }
            set { maxColonyShips = value; }
        }
        public override int MaxScoutShips
        {
            get { return this.maxScoutShips; }
            set { maxScoutShips = value; }
        }
        public override int MaxDefenceFleets
        {
            get { return this.maxDefenceFleets; }
            set { maxDefenceFleets = value; }
        }
        public override int MaxAttackFleets
        {
            get { return this.maxAttackFleets; }
            set { maxAttackFleets = value; }
        }
        public override int MaxInvasionFleets
        {
            get { return this.maxInvasionFleets; }
            set { maxInvasionFleets = value; }
        }
        public override float PlanetThreshold
        {
            get { return this.planetThreshold; }
            set { planetThreshold = value; }
        }
        public override int MaxPlanets
        {
            // Random.Next(3) returns 0, 1 or 2, so with the stored base of 3 each read gives 3 to
            // 5, and two reads in a row can disagree. The setter stores only the base.
            get { return this.maxPlanets + modInitiate.Random.Next(3); }            
            set { maxPlanets = value; }
        }
        public override int MaxSciences
        {
            get { return maxScienes; }
            set { maxScienes = value; }
        }

        /// <summary>
        /// The credit and mineral fractions have getters only, so they stay at the values set in
        /// their field initializers.
        /// </summary>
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

    }
}
