/*
 * Target of an attack mission: one fleet, one system, all systems, or the capital system.
 */
namespace LostEmpire.GameLogic.Missions.Templates
{
    public enum AttackTargetTypes
    {
        SingleFleet,
        SingleSystem,
        AllSystems,
        CapitalSystem,
    }
}
