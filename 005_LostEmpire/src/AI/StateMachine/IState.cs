/*
 * Defines the contract every AI state meets: three lifecycle hooks a state machine can call, a
 * priority heap, settable limits on ships, fleets, planets and sciences, and read-only spending
 * shares for credits and minerals.
 */
using LostEmpire.NewStarmapStuff;

namespace LostEmpire.AI.StateMachine
{
    /// <summary>
    /// Abstract class for AI States!
    /// </summary>
    public abstract class IState
    {
        /// <summary>
        /// Returns null for any id; the concrete states declare their own static GetInstance, which
        /// is reached only through the derived type's name.
        /// </summary>
        public static IState GetInstance(int id)
        {
            return null;
        }

        public abstract void Enter();
        public abstract void Exit();
        public abstract void Execute();



        public abstract BinaryHeap GetPriorityHeap();
        public abstract int MaxColonyShips { get; set; }
        public abstract int MaxPlanets { get; set; }
        public abstract int MaxDefenceFleets { get; set; }
        public abstract int MaxAttackFleets { get; set; }
        public abstract int MaxInvasionFleets { get; set; }
        public abstract int MaxScoutShips { get; set; }
        public abstract float PlanetThreshold { get; set; }
        public abstract int MaxSciences { get; set; }
        public abstract float CreditsScience { get; }
        public abstract float CreditsUpkeep { get; }
        public abstract float MineralsShipConstruction { get; }
        public abstract float MineralsShipUpgrades { get; }
        public abstract float MineralsDiplomacy { get; }
        public abstract float MineralsImprovements { get; }
    }

}
