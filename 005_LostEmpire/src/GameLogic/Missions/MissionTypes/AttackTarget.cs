/*
 * Describes what a mission asks a player to attack, either a fleet or a planetary system, along
 * with the race type and the player being attacked. CreateData turns a target into its save-game
 * record. The base class fills the shared fields through AddGeneralData, and each subclass adds
 * the index of its own target, so the record stores indices rather than object references.
 */
using System;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Missions.MissionTypes
{
    abstract class AttactTarget
    {
        public Templates.AttackRaceTypes raceType;
        public Player playerToAttack;

        public AttactTarget(Templates.AttackRaceTypes raceType, Player playerToAttack)
        {
            this.raceType = raceType;
            this.playerToAttack = playerToAttack;
        }

        /// <summary>
        /// Stores the attacked player by index. Subclasses call this on their new data object
        /// before setting their own target index.
        /// </summary>
        public void AddGeneralData(AttackTargetData data)
        {
            data.playerToAttackIndex = playerToAttack.Index;
            data.raceType = raceType;
        }

        public abstract AttackTargetData CreateData();
    }

    class FleetAttackTarget : AttactTarget
    {
        public Fleet fleet;

        public FleetAttackTarget(Templates.AttackRaceTypes raceType, Player playerToAttack, Fleet target)
            : base(raceType, playerToAttack)
        {
            this.fleet = target;
        }

        public override AttackTargetData CreateData()
        {
            FleetAttackTargetData data = new FleetAttackTargetData();
            AddGeneralData(data);
            data.fleetIndex = fleet.Index;
            return data;
        }
    }

    class SystemAttackTarget : AttactTarget
    {
        public PlanetarySystem system;

        public SystemAttackTarget(Templates.AttackRaceTypes raceType, Player playerToAttack, PlanetarySystem target)
            : base(raceType, playerToAttack)
        {
            this.system = target;
        }

        public override AttackTargetData CreateData()
        {
            SystemAttackTargetData data = new SystemAttackTargetData();
            AddGeneralData(data);
            data.SystemIndex = this.system.Index;
            return data;
        }
    }
}
