/*
 * Supplies limits and budget shares for a player at war, and on entry retasks combat ships. The
 * constructor sets colony and scout caps, a planet threshold of 125 and caps of 7 on planets and
 * sciences, but inserts nothing into the priority heap, so GetPriorityHeap hands back an empty
 * heap. The fleet caps stay 0 unless set through the properties. Only the science and improvement
 * shares get values; the other four keep the float default of 0.
 */
using System;

using LostEmpire.NewStarmapStuff;
using LostEmpire.GameLogic;
using LostEmpire.AI.Goals;

namespace LostEmpire.AI.StateMachine.States
{
    public sealed class WarState : IState
    {
        private BinaryHeap priorityheap;
        private int maxScoutShips, maxColonyShips,
               maxDefenceFleets,   maxAttackFleets, maxInvasionFleets,
               maxPlanets, maxSciences;
        private float planetThreshold;

        /// <summary>
        /// Index into modInitiate.players used by Enter for the name and fleets.
        /// </summary>
        private int ownerID = -1;

        /// <summary>
        /// creditsScience is one ninth and mineralsImprovements two ninths; upkeep, ship
        /// construction, ship upgrades and diplomacy stay 0.
        /// </summary>
        private float creditsUpkeep, mineralsShipConstruction, mineralsShipUpgrades, creditsScience = 0.11111111f,
            mineralsImprovements = 0.22222222f, mineralsDiplomacy;

        #region ctor & startup
        public WarState(int id)
        {
            this.ownerID = id;
            maxColonyShips = 3;
            maxScoutShips = 2;
            planetThreshold = 125;

            
            maxSciences = 7;
            maxPlanets = 7;

           // No priorities are inserted, unlike the economic state.
           priorityheap = new BinaryHeap();
        }
        /// <summary>
        /// Builds a new state on every call, so setter changes on one instance are not shared.
        /// </summary>
        public static WarState GetInstance(int id)
        {
            return new WarState(id);
        }

        #endregion

        /// <summary>
        /// Logs the player's name, then walks every owned fleet.
        /// </summary>
        public override void Enter()
        {
            Console.WriteLine("Entering war state for " + modInitiate.players[ownerID].Name);

            foreach (Fleet f in modInitiate.players[ownerID].OwnedFleets.Values)
            {
                // Only Attack, Defend and Invasion fleets are retasked; ships in any other fleet
                // type keep their role.
                if (f.FleetType == FleetType.Attack || f.FleetType == FleetType.Defend || f.FleetType == FleetType.Invasion)
                {
                    foreach (Ship s in f)
                    {
                        // Hulls with planetary weapons become Guardian and all others Wolf.
                        if (s.HullDesign.HasPlanetaryWeapons)
                            s.Role = Role.Guardian;
                        else
                            s.Role = Role.Wolf;
                    }
                }
            }
        }

        public override void Exit()
        {
        }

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
        public override int MaxScoutShips
        {
            get { return maxScoutShips; }
            set { maxScoutShips = value; }
        }
        public override int MaxColonyShips
        {
            get { return maxColonyShips; }
            set { maxColonyShips = value; }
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
            // Random.Next(3) adds 0 to 2 per read, so the base of 7 yields 7, 8 or 9.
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
